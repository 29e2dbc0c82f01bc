/*
 * A stair flight with a public Id, a path of segments, slab and stair thickness and width, and an
 * integer stair group.
 */
using System.Collections.Generic;

namespace Models.Construction
{
    public sealed class StairFlight
    {
        public int Id;

        public List<Segment> Path { get; set; }

        public float SlabThickness { get; set; }

        public float StairThickness { get; set; }

        public float SlabWidth { get; set; }

        public float StairWidth { get; set; }

        public int StairGroup { get; set; }
    }
}
