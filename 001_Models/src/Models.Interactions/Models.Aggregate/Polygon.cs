/*
 * Holds a polygon as a list of Point nodes and derives from it a deep copy, an absolute area
 * through a SpatialUtils helper, and a Contour of rounded nodes thinned by distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using SpatialUtils;

namespace Models.Aggregate
{
    public sealed class Polygon : IDeepCopy<Polygon>
    {
        public List<Point> Nodes { get; set; }

        public Polygon DeepCopy()
        {
            return new Polygon
            {
                Nodes = Nodes?.Select(o => o?.DeepCopy()).ToList()
            };
        }

        /// <summary>
        /// Area enclosed by the nodes (shoelace formula), always positive.
        /// </summary>
        public double Area()
        {
            // With fewer than three nodes the method returns 0 before the helper is called.
            if (Nodes == null || Nodes.Count < 3)
            {
                return 0;
            }

            return Math.Abs(Utils.CalcaulateGeomCharac(Nodes.Select(o => o.ToPoints2D()).ToList()).Area);
        }

        /// <summary>
        /// Contour of the rounded nodes; a node closer than minDistance to the previous kept node is dropped.
        /// </summary>
        public Contour ToContour(int rounding = 4, double minDistance = 0)
        {
            var points = new List<Point2D>();
            foreach (var node in Nodes ?? new List<Point>())
            {
                var point = new Point2D(Math.Round(node.X, rounding), Math.Round(node.Y, rounding));
                // Distance is measured to the last kept point, so a run of close nodes keeps only
                // its first node; with minDistance 0 no node is dropped.
                if (points.Count > 0 && points[points.Count - 1].DistanceTo(point) < minDistance)
                {
                    continue;
                }

                points.Add(point);
            }

            // Example with minDistance 0.01: a last point at (0,0.005) lies 0.005 from a first
            // point at (0,0), so it is removed.
            if (points.Count > 1 && points[0].DistanceTo(points[points.Count - 1]) < minDistance)
            {
                points.RemoveAt(points.Count - 1);
            }

            return new Contour(points);
        }
    }
}
