/*
 * A construction wall along a single segment path, with a height, opening polygons, a sortament
 * element, a thickness and a binding that defaults to Middle.
 */
using System.Collections.Generic;

namespace Models.Construction
{
    public sealed class Wall
    {
        public int Id;

        public Segment Path { get; set; }

        public float Height { get; set; }

        public List<Polygon> Openings { get; set; }

        public string SortamentElement { get; set; }

        public float Thickness { get; set; }

        public Binding Binding { get; set; } = Binding.Middle;
    }
}
