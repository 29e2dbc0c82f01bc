using System;
using System.Collections.Generic;
using MathNet.Spatial.Euclidean;
using SpatialUtils;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            // S1: merge two overlapping rectangles.
            var first = new Polygon(new Contour(Rectangle(0, 0, 4, 3)));
            var second = new Polygon(new Contour(Rectangle(2, 1, 6, 5)));
            var merged = first.MergeWith(second);
            Console.WriteLine($"S1 merged area: {merged.Area():F2} m2");
        }

        private static List<Point2D> Rectangle(double x1, double y1, double x2, double y2)
        {
            return new List<Point2D> { new Point2D(x1, y1), new Point2D(x2, y1), new Point2D(x2, y2), new Point2D(x1, y2) };
        }
    }
}
