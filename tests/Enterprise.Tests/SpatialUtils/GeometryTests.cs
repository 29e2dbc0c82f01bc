/*
 * Exercises the SpatialUtils geometry helpers. These cover contour normalisation and measures,
 * polygon cleanup, merging and chaining segments, and splitting, cutting and filtering lines. They
 * also cover oriented bounding boxes, outline union, rounding and section properties, local axes,
 * index clouds and copy naming. Rectangle comes from PolygonTests through the static using.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using Newtonsoft.Json;
using SpatialUtils;
using SpatialUtils.PolygonChecker;
using Xunit;
using static Enterprise.Tests.SpatialUtils.PolygonTests;

namespace Enterprise.Tests.SpatialUtils
{
    public class GeometryTests
    {
        [Fact]
        public void ContourIsNormalisedAndMeasured()
        {
            var counterClockwise = new List<Point2D> { new Point2D(3, 0), new Point2D(3, 2), new Point2D(0, 2), new Point2D(0, 0) };
            // The input runs counterclockwise, and the constructor reorders it to clockwise
            // starting at (0,0).
            var contour = new Contour(counterClockwise);

            Assert.True(Utils.IsClockwise(contour.Points));
            Assert.Equal(new Point2D(0, 0), contour.Points[0]);
            Assert.Equal(6.0, contour.Area(), 6);
            Assert.Equal(10.0, contour.Perimeter(), 6);
            Assert.True(contour.IsConvex());
            Assert.True(contour.IsPointInside(new Point2D(1, 1)));
            Assert.False(contour.IsPointInside(new Point2D(4, 1)));
            Assert.True(contour.IsPointOnTheEdge(new Point2D(3, 1)));
            // GetInsidePoint returns a point that IsPointInside accepts.
            Assert.True(contour.IsPointInside(contour.GetInsidePoint()));

            var lShape = new Contour(new List<Point2D> { new Point2D(0, 0), new Point2D(4, 0), new Point2D(4, 1), new Point2D(1, 1), new Point2D(1, 4), new Point2D(0, 4) });
            Assert.False(lShape.IsConvex());
            // The L shape has area 7, and its convex hull is the 4 by 4 square minus the 4.5
            // triangle cut off between (4,1) and (1,4), which gives 11.5.
            Assert.Equal(11.5, lShape.ConvexHull.Area(), 6);
            Assert.Equal(15.0, lShape.GetBoundingRectangle().Area(), 6);

            // DeepCopy returns a separate object with equal points, and a JSON round trip also
            // keeps the points.
            var copy = contour.DeepCopy();
            Assert.NotSame(contour, copy);
            Assert.Equal(contour.Points, copy.Points);

            var back = JsonConvert.DeserializeObject<Contour>(JsonConvert.SerializeObject(contour));
            Assert.Equal(contour.Points, back.Points);
        }

        [Fact]
        public void CorrectDropsShortEdgesAndStraightNodes()
        {
            // (2,0) lies on a straight run and (4.001,3) lies 0.001 from (4,3). With tolerance
            // 0.01 the list overloads drop both, leaving the 4 corners.
            var points = new List<Point2D> { new Point2D(0, 0), new Point2D(2, 0), new Point2D(4, 0), new Point2D(4, 3), new Point2D(4.001, 3), new Point2D(0, 3) };

            Assert.Equal(4, CorrectPolygon.Correct(points, 0.01f, 5f).Points.Count);
            Assert.Equal(4, CorrectPolygon.CorrectV2(points, 0.01f, 5f).Points.Count);
            var polygon = CorrectPolygon.Correct(new Polygon(new Contour(points)), 0.01f, 5f);
            // The Polygon overload keeps five points, while the area of the 4 by 3 rectangle, 12,
            // is preserved.
            Assert.Equal(5, polygon.Contour.Points.Count);
            Assert.Equal(12.0, polygon.Area(), 2);
        }

        [Fact]
        public void CorrectRejectsPolygonsWithFewerThanThreePoints()
        {
            // All three points lie within 0.01 of each other, so cleanup leaves fewer than three
            // and both methods return null.
            var points = new List<Point2D> { new Point2D(0, 0), new Point2D(0.001, 0), new Point2D(0.001, 0.001) };

            Assert.Null(CorrectPolygon.Correct(points, 0.01f, 5f));
            Assert.Null(CorrectPolygon.CorrectV2(points, 0.01f, 5f));
        }

        [Fact]
        public void SegmentsAreMergedAndChainedIntoPaths()
        {
            var collinear = new List<Line2D> { new Line2D(new Point2D(0, 0), new Point2D(1, 0)), new Line2D(new Point2D(1, 0), new Point2D(3, 0)) };
            // Two collinear segments that touch merge into one 3 long; for a contour, the straight
            // node at (2,0) is removed.
            var merged = MergerSegments.Merge(collinear);
            Assert.Single(merged);
            Assert.Equal(3.0, merged[0].Length, 6);

            var contour = new Contour(new List<Point2D> { new Point2D(0, 0), new Point2D(2, 0), new Point2D(4, 0), new Point2D(4, 2), new Point2D(0, 2) });
            Assert.Equal(4, MergerSegments.Merge(contour).Points.Count);

            var unordered = new List<Line2D>
            {
                new Line2D(new Point2D(5, 5), new Point2D(6, 5)),
                new Line2D(new Point2D(1, 0), new Point2D(2, 0)),
                new Line2D(new Point2D(0, 0), new Point2D(1, 0)),
            };
            // Segments are chained through shared endpoints: (0,0)-(1,0) and (1,0)-(2,0) form one
            // path of two, and the isolated segment forms a second path.
            var paths = MergerSegments.CreatePathFromNotOrderedLines(unordered);
            Assert.Equal(2, paths.Count);
            Assert.Contains(paths, p => p.Count == 2);

            var ordered = MergerSegments.CreatePath(new List<Line2D> { unordered[2], unordered[1], unordered[0] });
            Assert.Equal(2, ordered.Count);
        }

        [Fact]
        public void LinesAreSplitCutAndFiltered()
        {
            var raw = new Line2D(new Point2D(0, 0), new Point2D(10, 0));
            var cutter = new Line2D(new Point2D(2, 0), new Point2D(4, 0));

            // Splitting the 10-long line at the cutter [2,4] leaves pieces outside it that total
            // 8, which is 10 minus the cutter's 2.
            var split = Utils.SplitAndCutLines(new List<Line2D> { raw }, new List<Line2D> { cutter }, 1e-5, 1.0);
            Assert.Equal(8.0, split.Where(l => !l.Equals(cutter, false, 1e-5)).Sum(l => l.Length), 6);

            var crossing = new Line2D(new Point2D(5, -1), new Point2D(5, 1));
            var branch = new Line2D(new Point2D(5, 0), new Point2D(5, 2));
            // A non-parallel branch that starts on the line at x 5 splits it into two 5-long
            // pieces.
            var byBranch = Utils.SplitAndCutLinesByNotParallel(new List<Line2D> { raw }, new List<Line2D> { branch }, 1e-5, 1.0);
            Assert.Equal(new[] { 5.0, 5.0 }, byBranch.Select(l => l.Length));

            Assert.Equal(new Point2D(5, 0), Utils.RealIntersection(raw, crossing));
            // RealIntersection returns the crossing point, and null for parallel lines.
            Assert.Null(Utils.RealIntersection(raw, new Line2D(new Point2D(0, 1), new Point2D(10, 1))));
            Assert.True(Utils.IsLineInLine(cutter, raw));
            // IsLineInLine depends on argument order: the first line must lie within the second.
            Assert.False(Utils.IsLineInLine(raw, cutter));

            var reversed = new Line2D(new Point2D(4, 0), new Point2D(2, 0));
            // Lines lying inside another line, including the reversed copy of the cutter, are
            // swallowed, leaving only raw.
            Assert.Single(Utils.SwallowLinesByThemSelves(new List<Line2D> { raw, cutter, reversed }, 1e-5, 1.0));

            var filtered = Utils.FilterOutLines(new List<Line2D> { cutter, crossing }, new List<Line2D> { raw }, 1e-5, 1.0);
            // A line lying on a reference line is removed from the result.
            Assert.DoesNotContain(cutter, filtered);
        }

        [Fact]
        public void BoundingBoxFollowsTheLongestHullEdge()
        {
            // A rectangle 4√2 by √2, turned 45 degrees from the axes.
            var rotated = new Contour(new List<Point2D> { new Point2D(0, 0), new Point2D(4, 4), new Point2D(3, 5), new Point2D(-1, 1) });

            var (coordinateSystem, local) = Utils.BBoxOfContour(rotated);

            // The returned contour is in the box's own frame: it keeps the area, its minimum
            // corner is (0,0), and its X extent is the longest hull edge, √32.
            Assert.Equal(rotated.Area(), local.Area(), 6);
            Assert.Equal(0.0, local.Points.Min(p => p.X), 6);
            Assert.Equal(0.0, local.Points.Min(p => p.Y), 6);
            Assert.Equal(Math.Sqrt(32), local.Points.Max(p => p.X), 6);
            Assert.Equal(45.0, Math.Abs(coordinateSystem.XAxis.SignedAngleTo(UnitVector3D.XAxis, UnitVector3D.ZAxis).Degrees) % 90.0, 6);
        }

        [Fact]
        public void OutlinesAreMergedIntoOne()
        {
            var touching = new List<List<Point2D>> { Rectangle(0, 0, 2, 2), Rectangle(2, 0, 4, 2) };

            Assert.Equal(8.0, Utils.MergeToPolygon(touching, 0.01).Area(), 2);
            var contours = Utils.MergeToPolygon(touching.Select(p => new Contour(p)).ToList(), 0.01);
            Assert.Single(contours);
            Assert.Equal(8.0, contours[0].Area(), 2);
        }

        [Fact]
        public void SectionAndRoundingHelpers()
        {
            // Results land on multiples of the step: with step 50, 141 becomes 150 and 100.2
            // becomes 100, and values already on a 0.01 step are left as they are.
            Assert.Equal(150.0, Utils.MyRound(141.0, 50.0, 0.01, 2));
            Assert.Equal(100.0, Utils.MyRound(100.2, 50.0, 0.01, 2));
            Assert.Equal(0.06, Utils.MyRound(0.06, 0.01, 0, 3));
            Assert.Equal(0.12, Utils.MyRound(0.12, 0.01, 0, 3));

            // The diagonals of a 2 by 2 square meet at (1,1), and two parallel horizontal lines
            // give false.
            Assert.True(Utils.GetLineIntersection(0, 0, 2, 2, 0, 2, 2, 0, out var x, out var y));
            Assert.Equal((1.0, 1.0), (x, y));
            Assert.False(Utils.GetLineIntersection(0, 0, 1, 0, 0, 1, 1, 1, out _, out _));

            // For a 2 by 3 rectangle at the origin, sx is 8 = 3·2³/3 and sy is 18 = 2·3³/3, the
            // second moments about the origin axes. ixy is 9 = area 6 × centroid 1 × 1.5.
            var (area, sx, sy, ixy) = Utils.CalcaulateGeomCharac(new List<Point2D> { new Point2D(0, 0), new Point2D(2, 0), new Point2D(2, 3), new Point2D(0, 3) });
            Assert.Equal(6.0, area, 6);
            Assert.Equal(8.0, sx, 6);
            Assert.Equal(18.0, sy, 6);
            Assert.Equal(9.0, ixy, 6);
        }

        [Fact]
        public void LocalAxisMapsBetweenPlaneAndSpace()
        {
            var contour = new[]
            {
                new Line3D(new Point3D(1, 0, 0), new Point3D(1, 4, 0)),
                new Line3D(new Point3D(1, 4, 0), new Point3D(1, 4, 3)),
            };
            // Both lines lie in the plane x = 1. After transforming, the first runs along local X
            // and the second along local Y.
            var axis = LocalAxis.CreateFromContour(contour);

            var local = axis.TransformLines(contour);
            Assert.Equal(new Point2D(4, 0), local[0].EndPoint);
            Assert.Equal(new Point2D(4, 3), local[1].EndPoint);

            // TransformPoints maps back, so local (4,3) returns to (1,4,3).
            var back = axis.TransformPoints(new[] { new Point2D(4, 3) });
            Assert.Equal(new Point3D(1, 4, 3), back[0]);
        }

        [Fact]
        public void IndexCloudsKeepStableIndices()
        {
            // Idx returns an existing item's index or appends a new item. Removing one item leaves
            // the other indices unchanged, so "c" keeps 2, and a removed item gives -1 from GetId.
            var cloud = new IndexCloud<string>(new[] { "a", "b" });
            Assert.Equal(1, cloud.Idx("b"));
            Assert.Equal(2, cloud.Idx("c"));
            Assert.Equal("c", cloud.Item(2));
            cloud.Remove(0);
            Assert.Equal(-1, cloud.GetId("a"));
            Assert.Equal(new[] { "b", "c" }, cloud.ToList());
            Assert.Equal(2, cloud.AsDictionary()["c"]);

            // IndexCloud2 shows the same stable indices when looking up a batch of items.
            var cloud2 = new IndexCloud2<int>(new[] { 7, 8 });
            Assert.Equal(new[] { 0, 1, 2 }, cloud2.Idx(new[] { 7, 8, 9 }));
            Assert.Equal(-1, cloud2.GetId(5));
            cloud2.Remove(1);
            Assert.Equal(new[] { 7, 9 }, cloud2.ToList());
            Assert.Equal(2, cloud2.AsDictionary()[9]);
        }

        [Fact]
        public void CopiesGetNewNamesAndIds()
        {
            // An existing "Copy n" suffix is incremented; otherwise "Copy" plus the given number
            // is appended, and a bare "Copy" takes the given number.
            Assert.Equal("X Copy 3", StringHelper.RenameName("X Copy 2", 1));
            Assert.Equal("X Copy 1", StringHelper.RenameName("X", 1));
            Assert.Equal("X Copy 2", StringHelper.RenameName("X Copy", 2));

            // GetUniqueId returns an 11-character string of letters and digits.
            var id = Identifier.GetUniqueId();
            Assert.Equal(11, id.Length);
            Assert.True(id.All(char.IsLetterOrDigit));
        }
    }
}
