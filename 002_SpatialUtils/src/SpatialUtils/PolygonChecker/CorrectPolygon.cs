/*
 * Cleans up a polygon by alternating the distance and angle checks, then turns the surviving
 * points into a closed ring of lines. The three entry points differ in how often they repeat the
 * checks and in whether they merge segments with MergerSegments.Merge. Each returns null when too
 * few points survive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Spatial.Euclidean;

namespace SpatialUtils.PolygonChecker
{
    public static class CorrectPolygon
    {
        public static Contour CorrectV2(List<Point2D> polygon, float minDist, float minAngle)
        {
            var polygonCopy = new List<Point2D>(polygon);
            // Repeats until a pass leaves the point count unchanged or two or fewer points remain.
            do
            {
                polygon = polygonCopy;
                polygonCopy = new CheckPolygonByDist(polygon, minDist).Get();
                polygonCopy = new CheckPolygonByAngle(polygonCopy, minAngle).Get();
            }
            while (polygon.Count != polygonCopy.Count && polygonCopy.Count > 2);
            if (polygonCopy.Count < 3)
            {
                return null;
            }
            var lines = GetLines(polygonCopy);
            var output = lines;
            // A merge failure is logged, and the unmerged lines are kept.
            try
            {
                output = MergerSegments.Merge(lines, minDist);
            }
            catch (Exception e)
            {
                Console.WriteLine($"CorrectPolygon failed to merge lines [{string.Join(";", lines.Select(o => o.ToString()).ToList())}]: {e.Message}");
            }
            Contour correctPolygon = null;
            try
            {
                // With two or fewer merged lines, no contour is built and null is returned.
                if (output.Count > 2)
                {
                    correctPolygon = new Contour(output);
                }
            }
            catch
            {
                // If the merged lines cannot form a contour, the unmerged lines are tried before
                // falling back to null.
                try
                {
                    correctPolygon = new Contour(lines);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"CorrectPolygon failed to create contour from lines[{string.Join(";", output.Select(o => o.ToString()).ToList())}]: {e.Message}");
                }
            }

            return correctPolygon;
        }

        public static Contour Correct(List<Point2D> polygon, float minDist, float minAngle)
        {
            // Runs one distance pass, one angle pass and a second distance pass, with no
            // repetition; exceptions from merging or from Contour reach the caller.
            var checkedPoints = new CheckPolygonByDist(new CheckPolygonByAngle(new CheckPolygonByDist(new List<Point2D>(polygon), minDist).Get(), minAngle).Get(), minDist).Get();
            if (checkedPoints.Count < 3)
            {
                return null;
            }
            var correctLines = MergerSegments.Merge(GetLines(checkedPoints), minDist);
            if (correctLines.Count <= 2)
            {
                return null;
            }
            var contour = new Contour(correctLines);
            return contour;
        }

        public static Polygon Correct(Polygon polygon, float minDist = 0.01f, float minAngle = 5.0f)
        {
            // если полигон создавался на не выровненном by X Y чертеже, то у него могут быть неровные углы и стороны
            // поэтому та самая операция, которая приводит многоугольник в порядок по углам и по сторонам
            var startPoints = polygon.Contour.LinesNotClockwise.Select(o => o.StartPoint).ToList();
            // добавил цикличность поскольку после удаления мы можем получить плохую стенку
            var countBefore = 0;
            // Stops as soon as the count stops changing; null is returned if the distance pass
            // leaves fewer than three points or the angle pass leaves none.
            do
            {
                countBefore = startPoints.Count;
                var pointsWithMinDist = new CheckPolygonByDist(startPoints, minDist).Get();
                if (pointsWithMinDist.Count < minCoutPolygonPoints) return null;
                startPoints = new CheckPolygonByAngle(pointsWithMinDist, minAngle).Get();
            }
            while (countBefore != startPoints.Count && startPoints.Count > 0);
            if (startPoints.Count == 0)
            {
                return null;
            }
            // The cleaned outer contour is rebuilt, while the holes are passed through unchanged.
            Contour correctContour = new Contour(GetLines(startPoints));
            // вернем корректный контур с дырками
            return new Polygon(correctContour, polygon.Holes);
        }

        internal static List<Line2D> GetLines(List<Point2D> point2Ds)
        {
            // Each point starts a line to its successor and the last point closes back to the
            // first, so three points give p0p1, p1p2 and p2p0.
            return point2Ds.Select((p, index) => new Line2D(point2Ds[index], point2Ds[(index + 1) % point2Ds.Count])).ToList();
        }

        /// <summary>
        /// минимальное количество точек которое можно считать полигоном
        /// </summary>
        private const int minCoutPolygonPoints = 3;
    }
}
