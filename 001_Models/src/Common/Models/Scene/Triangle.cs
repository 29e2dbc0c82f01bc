/*
 * Describes a triangle by its points, one normal and its texture coordinates.
 */
using System.Collections.Generic;

namespace Models.Scene
{
    public sealed class Triangle
    {
        public List<Point3D> Points { get; set; }
        public Point3D Normal { get; set; }
        public List<Point2D> UVs { get; set; }
    }
}
