/*
 * A construction slab with a public Id field, an outline polygon, opening polygons, a work
 * direction, a float thickness, a slab type and a binding that defaults to Middle.
 */
using System.Collections.Generic;

namespace Models.Construction
{
    public sealed class Slab
    {
        public int Id;

        public Polygon Polygon { get;set; }

        public List<Polygon> Openings { get; set; }

        public Point WorkDirection { get; set; }

        public float Thickness { get; set; }

        public SlabType Type { get; set; }

        public Binding Binding { get; set; } = Binding.Middle;
    }
}
