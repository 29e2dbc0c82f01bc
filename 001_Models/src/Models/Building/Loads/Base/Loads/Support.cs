/*
 * Applies one SupportData to lists of fixed nodes and fixed walls.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class Support
    {
        public List<Identity> FixNods { get; set; }

        public List<Identity> FixWalls { get; set; }

        public SupportData SupportData { get; set; }
    }
}
