/*
 * Describes one floor: its names, outline points, 3D and flat bounds, index, height, base height
 * and area.
 */
using System.Collections.Generic;

namespace Models.QuabeDex
{
    public sealed class Floor
    {
        public string Name { get; set; }

        public string DefaultName { get; set; }

        public List<Point> Points { get; set; }

        public Bounds Bounds { get; set; }

        public FlatBounds FlatBounds { get; set; }

        public int Index { get; set; }

        public double Height { get; set; }
        public double BaseHeight { get; set; }
        public double Area { get; set; }
    }
}
