/*
 * Extends OpeningDefinition with an outline stored as a list of segments.
 */
using Models.Architecture.Common;
using System.Collections.Generic;
using System.Linq;

namespace Models.Architecture
{
    public sealed class OpeningSlabDefinition : OpeningDefinition
    {
        public List<Segment> Polygon { get; set; }

        /// <summary>
        /// Copies the base fields and each segment. A null Position, Size, Polygon or null segment
        /// entry stays null instead of throwing, thanks to the null-conditional calls.
        /// </summary>
        public OpeningSlabDefinition DeepCopy()
        {
            return new OpeningSlabDefinition()
            {
                OpeningId = OpeningId,
                Position = Position?.DeepCopy(),
                Size = Size?.DeepCopy(),
                OpeningIdentity = OpeningIdentity,
                Polygon = Polygon? .Select(o => o?.DeepCopy()).ToList(),
                Type = Type,
            };
        }
    }
}
