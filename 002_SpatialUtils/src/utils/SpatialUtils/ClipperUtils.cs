/*
 * Converts geometry between floating-point Point2D shapes and the integer IntPoint paths used by
 * ClipperLib, scaling by Multiplier in both directions. Outgoing polygons become one path for the
 * contour followed by one path per hole. Incoming path lists are rebuilt into Polygon objects by
 * testing which contours lie inside which.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClipperLib;
using MathNet.Spatial.Euclidean;

namespace SpatialUtils
{
    public static class ClipperUtils
    {
        /// <summary>
        /// Scale factor for both conversions, so coordinates keep six decimal places as integers.
        /// </summary>
        public const double Multiplier = 1e6;

        public static IntPoint ToIntPoint(Point2D point)
        {
            // Ceiling rounds up, so 1.0000004 becomes 1000001 and converts back to 1.000001 rather
            // than the original value.
            return new IntPoint((long)Math.Ceiling(point.X * Multiplier), (long)Math.Ceiling(point.Y * Multiplier));
        }

        public static Point2D ToPoint(IntPoint point)
        {
            return new Point2D(point.X / Multiplier, point.Y / Multiplier);
        }

        public static List<List<IntPoint>> ToClipperPolygon(Polygon polygon)
        {
            // Hole point order is reversed, flipping each hole's winding relative to the outer
            // contour's stored order.
            return new List<List<Point2D>> { polygon.Contour.Points }
            .Concat(polygon.Holes.Select(hole => hole.Points.AsEnumerable().Reverse().ToList()))
            .Select(ToClipperContour).ToList();
        }

        public static List<List<IntPoint>> ToClipperPolygon(Contour contour)
        {
            return new List<List<Point2D>> { contour.Points }
            .Select(ToClipperContour).ToList();
        }

        public static List<IntPoint> ToClipperContour(List<Point2D> points)
        {
            return points.Select(ToIntPoint).ToList();
        }

        public static List<Polygon> ToPolygons(List<List<IntPoint>> clipperPolygon)
        {
            // Sorting by area descending puts each candidate outer contour before any contour it
            // could contain.
            var contours = clipperPolygon
                .Select(path => path.Select(ToPoint).ToList())
                .Select(Contour.Make)
                .OrderByDescending(o => o.Area()).ToList();

            return inner(contours, new List<Polygon>());

            List<Polygon> inner(List<Contour> notVisited, List<Polygon> result)
            {
                // Empty input gives an empty list.
                if (notVisited.Count == 0)
                {
                    return result;
                }

                var main = notVisited.First();
                // Candidates are the remaining contours for which main.IsInside returns true.
                var holes = notVisited.Skip(1).Where(c => main.IsInside(c)).ToList();
                // Keeps only direct children; a contour inside another candidate is left for a
                // later pass, where it can become its own polygon.
                holes = holes.Where(c => !holes.Any(h => h != c && h.IsInside(c))).ToList();
                var polygon = new Polygon(main, holes);

                return inner(notVisited.Skip(1).Except(holes).ToList(), result.Concat(new List<Polygon> { polygon }).ToList());
            }
        }

        public static List<List<Point2D>> ToLists(List<List<IntPoint>> clipperPolygon)
        {
            return clipperPolygon.Select(path => path.Select(ToPoint).ToList()).ToList();
        }

        public static List<Line2D> ToLines(List<List<IntPoint>> clipperPathes)
        {
            // Paths with fewer than two points are dropped, and only each path's first and last
            // points form the line.
            return clipperPathes.Select(path => path.Select(ToPoint).ToList()).Where(o => o.Count > 1).Select(o => new Line2D(o.First(), o.Last())).ToList();
        }

        public static Polygon ToPolygon(List<List<IntPoint>> clipperPolygon)
        {
            var contours = clipperPolygon
                .Select(path => path.Select(ToPoint).ToList())
                .Select(path => new Contour(path)).ToList();

            // The outer contour is the first whose Polygon2D encloses every point of all other
            // contours; First throws if none qualifies or the input is empty.
            var mainContour = contours.First(contour =>
            {
                var polygon = new MathNet.Spatial.Euclidean.Polygon2D(contour.Points);
                return !(contours.Where(c => c != contour).Select(c => c.Points).SelectMany(s => s).Any(point => !polygon.EnclosesPoint(point)));
            });

            var holes = contours.Where(c => c != mainContour).ToList();

            return new Polygon(mainContour, holes);
        }

        public static Polygon ToPolygon(List<IntPoint> clipperPolygon)
        {
            // A single path yields a polygon with null holes.
            return new Polygon(new Contour(clipperPolygon.Select((p) => ToPoint(p)).ToList()), null);
        }

    }
}
