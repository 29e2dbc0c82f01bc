/*
 * Load along a path of points on a slab, with a vector and a value.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class LoadSlabPath
    {
        public List<Point> Points { get; set; }

        public LocalVector Vector { get; set; }

        public double valueLoad { get; set; }
    }
}
