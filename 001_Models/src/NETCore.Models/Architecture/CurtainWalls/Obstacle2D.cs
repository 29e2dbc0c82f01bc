/*
 * A 2D obstacle given as a polygon plus its definition location.
 */
using Models.Aggregate;
using Models.Architecture.Common;

namespace Models.Architecture
{
    public sealed class Obstacle2D
    {
        public DefinitionLocation Location { get; set; }
        public Polygon Polygon { get; set; }
    }
}
