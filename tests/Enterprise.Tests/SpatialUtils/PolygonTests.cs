using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using SpatialUtils;
using Xunit;

namespace Enterprise.Tests.SpatialUtils
{
    public class PolygonTests
    {
        internal static List<Point2D> Rectangle(double x1, double y1, double x2, double y2)
        {
            return new List<Point2D> { new Point2D(x1, y1), new Point2D(x2, y1), new Point2D(x2, y2), new Point2D(x1, y2) };
        }

        [Fact]
        public void BooleanOperationsComputeAreas()
        {
            var first = new Polygon(new Contour(Rectangle(0, 0, 4, 3)));
            var second = new Polygon(new Contour(Rectangle(2, 1, 6, 5)));

            Assert.Equal(24.0, first.MergeWith(second).Area(), 6);
            Assert.Equal(8.0, first.DifferenceWith(second).Sum(p => p.Area()), 6);
            Assert.Equal(4.0, first.IntersectionWith(second).Sum(p => p.Area()), 6);
        }
    }
}
