/*
 * Tests the aggregate geometry types: polygon area, conversion to a contour that drops
 * near-duplicate nodes, point equality at five decimals, the position null check against a
 * tolerance and level naming from elevation.
 */
using System.Collections.Generic;
using System.Linq;
using Models.Aggregate;
using Models.Architecture.Common;
using Models.MixuseBuilding;
using Xunit;

namespace Enterprise.Tests.Models
{
    public class SharedTypesTests
    {
        [Fact]
        public void AggregatePolygonAreaAndContourDropCloseNodes()
        {
            var polygon = new Polygon
            {
                Nodes = new List<Point> { new Point(0, 0), new Point(4, 0), new Point(4.004, 0.001), new Point(4, 3), new Point(0, 3) }
            };

            // The node (4.004, 0.001) lies within 0.01 of (4, 0), so the contour drops it and
            // keeps four points.
            var contour = polygon.ToContour(3, 0.01);

            // The polygon's own area still counts the extra node, giving 12.006, while the contour
            // gives exactly 4 × 3 = 12.
            Assert.Equal(12.006, polygon.Area(), 6);
            Assert.Equal(4, contour.Points.Count);
            Assert.Equal(12.0, contour.Area(), 6);
        }

        [Fact]
        public void AggregatePointsEqualWithinFiveDecimals()
        {
            var points = new List<Point> { new Point(1, 2), new Point(1.000001, 2), new Point(1.0001, 2) };

            // 1 and 1.000001 are equal at five decimals and 1.0001 is not, so two points remain
            // and the match is at index 2.
            Assert.Equal(2, points.Distinct().Count());
            Assert.Equal(2, points.FindIndex(p => p.Equals(new Point(1.0001, 2))));
        }

        [Fact]
        public void PositionIsNullOnlyWhenAllCoordinatesUnderEps()
        {
            // A position is null only when every coordinate is within the tolerance; a Z of 0.01
            // is enough to fail the check.
            Assert.True(new Position { X = 0.0001f, Y = -0.0001f, Z = 0 }.IsNull(0.001));
            Assert.False(new Position { X = 0, Y = 0, Z = 0.01f }.IsNull(0.001));
        }

        [Fact]
        public void LevelNameRoundsElevationToMillimetres()
        {
            // Elevations are rounded to three decimals with trailing zeros dropped: 3.20004 gives
            // 3.2 and -1.2346 gives -1.235.
            Assert.Equal("Level 3.2", Level.GetLevelName(3.20004));
            Assert.Equal("Level -1.235", Level.GetLevelName(-1.2346));
        }
    }
}
