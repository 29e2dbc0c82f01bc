/*
 * Checks the SpatialUtils polygon operations (union, difference, intersection, inward and outward
 * offsets, polyline buffering and line clipping) by building axis-aligned rectangles and comparing
 * the areas and lengths with values worked out by hand.
 */
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using SpatialUtils;
using Xunit;

namespace Enterprise.Tests.SpatialUtils
{
    public class PolygonTests
    {
        /// <summary>
        /// Corners run (x1,y1), (x2,y1), (x2,y2), (x1,y2), which is counter-clockwise when x1 &lt;
        /// x2 and y1 &lt; y2, as in every call here.
        /// </summary>
        internal static List<Point2D> Rectangle(double x1, double y1, double x2, double y2)
        {
            return new List<Point2D> { new Point2D(x1, y1), new Point2D(x2, y1), new Point2D(x2, y2), new Point2D(x1, y2) };
        }

        [Fact]
        public void BooleanOperationsComputeAreas()
        {
            var first = new Polygon(new Contour(Rectangle(0, 0, 4, 3)));
            var second = new Polygon(new Contour(Rectangle(2, 1, 6, 5)));

            // The 4 x 3 and 4 x 4 rectangles overlap on [2,4] x [1,3], area 4, so the union is 12
            // + 16 - 4 = 24, the difference 12 - 4 = 8 and the intersection 4.
            Assert.Equal(24.0, first.MergeWith(second).Area(), 6);
            Assert.Equal(8.0, first.DifferenceWith(second).Sum(p => p.Area()), 6);
            Assert.Equal(4.0, first.IntersectionWith(second).Sum(p => p.Area()), 6);

            var withHole = new Polygon(new Contour(Rectangle(0, 0, 10, 10)), new List<Contour> { new Contour(Rectangle(4, 4, 6, 6)) });
            // The strip [10,12] x [0,10] shares the edge x = 10 with the holed square, so the
            // merge yields one polygon that keeps the hole: 100 - 4 + 20 = 116.
            var merged = Polygon.MergeAll(new List<Polygon> { withHole, new Polygon(new Contour(Rectangle(10, 0, 12, 10))) });
            Assert.Single(merged);
            Assert.Single(merged[0].Holes);
            Assert.Equal(116.0, merged[0].Area(), 6);
        }

        [Fact]
        public void OffsetGrowsPolygonsAndBuffersPolylines()
        {
            var square = new Polygon(new Contour(Rectangle(0, 0, 2, 2)));
            // Growing the 2 x 2 square by 1 on every side gives exactly 4 x 4 = 16, so the corners
            // stay square rather than rounded; shrinking by 0.5 leaves 1 x 1.
            Assert.Equal(16.0, square.OffsetWith(1.0).Area(), 6);
            Assert.Equal(1.0, Polygon.ContourOffsetBy(square.Contour, -0.5).Single().Area(), 6);

            var polyline = new List<Line2D> { new Line2D(new Point2D(0, 0), new Point2D(4, 0)) };
            // The 4-long segment buffered by 0.5 on each side gives 4 x 1 = 4, so the ends are not
            // extended past the end points.
            var buffer = Polygon.OffsetBy(polyline, 0.5);
            Assert.Equal(4.0, buffer.Sum(p => p.Area()), 6);
        }

        [Fact]
        public void LinesAreClippedInsideAndOutside()
        {
            var square = new Polygon(new Contour(Rectangle(0, 0, 4, 4)));
            var lines = new List<Line2D> { new Line2D(new Point2D(-2, 2), new Point2D(6, 2)) };

            // The line from x = -2 to 6 at y = 2 has 4 inside the square and two outside pieces of
            // 2 each.
            Assert.Equal(4.0, square.IntersectWith(lines).Sum(l => l.Length), 6);
            Assert.Equal(4.0, square.CutoutWith(lines).Sum(l => l.Length), 6);
            Assert.Equal(2, square.CutoutWith(lines).Count);

            var fromLines = Polygon.FromLines(square.Contour.Lines);
            Assert.Equal(16.0, fromLines.Area(), 6);
        }
    }
}
