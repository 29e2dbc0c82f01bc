/*
 * Represents an area as one outer Contour plus hole contours, and runs boolean, offset and
 * line-clipping operations on it through the Clipper library's integer paths. Conversions in both
 * directions go through ClipperUtils: a Polygon or point list becomes List<IntPoint> paths, the
 * operation runs, and the result paths are turned back into Polygon, point-list or Line2D results.
 * Offset distances are multiplied by 1e6 before they reach Clipper. The static helpers FromLines,
 * MergeAll and RemoveAll build on the instance operations to rebuild polygons from loose segments
 * and to fold whole lists of polygons together.
 */
using ClipperLib;
using MathNet.Spatial.Euclidean;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpatialUtils
{
    /// <summary>
    /// Immutable after construction apart from the lists themselves: Contour, Holes and the cached
    /// Lines are set once in the constructor.
    /// </summary>
    public sealed class Polygon
    {
        public Contour Contour { get; }
        public List<Contour> Holes { get; }
        /// <summary>
        /// Lines is derived data, so it is left out of JSON output; only Contour and Holes are
        /// serialized.
        /// </summary>
        [JsonIgnore]
        public List<Line2D> Lines { get; }

        /// <summary>
        /// A null holes argument becomes an empty list, so Holes is never null on a constructed
        /// instance; a null contour throws ArgumentNullException.
        /// </summary>
        public Polygon(Contour contour, List<Contour> holes = null)
        {
            Contour = contour;
            Holes = holes ?? new List<Contour>();

            if (Contour == null)
            {
                throw new ArgumentNullException(nameof(contour));
            }

            // Lines is computed once: hole edges (via LinesNotClockwise) come first, then the
            // outer edges. Adding to Holes later does not refresh it, and AreIntersect reads this
            // cache.
            Lines = Holes.Select(hole => hole.LinesNotClockwise).SelectMany(s => s).Concat(Contour.Lines).ToList();
        }

        /// <summary>
        /// Chains unordered segments into closed contours, then picks the one that encloses all
        /// others as the outer boundary and treats the rest as holes.
        /// </summary>
        public static Polygon FromLines(List<Line2D> lines)
        {
            // Recursive walk: i_points is the chain being built, i_contours the finished chains.
            // Example with AB, BC, CA: AB is dropped and A starts the chain; CA touches A, so C is
            // added; BC touches C, so B is added; nothing is left, giving contour [A, C, B].
            List<Contour> inner(List<Line2D> i_lines, List<Point2D> i_points, List<Contour> i_contours)
            {
                if (i_points.Count == 0)
                {
                    if (i_lines.Count == 0)
                    {
                        return i_contours;
                    }

                    // Starting a chain consumes the first line but keeps only its start point; the
                    // chain then walks back to it through the other lines.
                    return inner(
                        i_lines.Skip(1).ToList(),
                        i_points.Concat(new List<Point2D>() { i_lines.First().StartPoint }).ToList(),
                        i_contours
                    );
                }

                var point = i_points[i_points.Count - 1];

                // Finds the first remaining line with an edge at the chain's last point; FindIndex
                // returns -1 when none does.
                var touchingLineIndex = i_lines.FindIndex(possibleLine => Utils.IsPointOnLineEdge(possibleLine, point));
                if (touchingLineIndex < 0)
                {
                    // No line continues the chain, so it is closed off as a contour and a new
                    // chain starts from the remaining lines.
                    return inner(i_lines, new List<Point2D>(), i_contours.Concat(new List<Contour>() { new Contour(i_points) }).ToList());
                }

                var touchingLine = i_lines[touchingLineIndex];
                var oppositePoint = Utils.Opposite(touchingLine, point);
                return inner(
                    i_lines.Where(l => l != touchingLine).ToList(),
                    i_points.Concat(new List<Point2D>() { oppositePoint }).ToList(),
                    i_contours
                );
            }

            var contours = inner(lines, new List<Point2D>(), new List<Contour>());

            // The outer contour is the first one for which every point of every other contour lies
            // inside it; if no contour qualifies, First throws InvalidOperationException.
            var mainContour = contours.First(contour =>
                !contours.Where(c => c != contour).SelectMany(s => s.Points).Any(point => !contour.IsPointInside(point))
            );

            var holes = contours.Where(c => c != mainContour).ToList();
            return new Polygon(mainContour, holes);
        }

        public Polygon MergeWith(Polygon other)
        {
            // Union of this and other; repeated points inside each result path are dropped before
            // all paths are combined into one Polygon.
            var newPaths = RawClipperOperation(other, ClipType.ctUnion).Select(o => o.Distinct().ToList()).ToList();
            return ClipperUtils.ToPolygon(newPaths);
        }

        public List<Polygon> DifferenceWith(Polygon other)
        {
            var newPolys = RawClipperOperation(other, ClipType.ctDifference);
            return ClipperUtils.ToPolygons(newPolys);
        }

        /// <summary>
        /// Runs several Clipper operations on the same pair of contours. In each tuple, true keeps
        /// subject as the Clipper subject and false swaps the roles, which matters for difference.
        /// Results come back in the order of operations.
        /// </summary>
        public static List<List<List<Point2D>>> ClipperOperations(List<Point2D> subject, List<Point2D> clip, List<(bool, ClipType)> operations)
        {
            var subjectClipperPolygon = new List<List<IntPoint>>(1) { ClipperUtils.ToClipperContour(subject) };
            var clipClipperPolygon = new List<List<IntPoint>>(1) { ClipperUtils.ToClipperContour(clip) };
            return operations
                .Select(o => o.Item1 ? RawClipperOperation(subjectClipperPolygon, clipClipperPolygon, o.Item2) : RawClipperOperation(clipClipperPolygon, subjectClipperPolygon, o.Item2))
                .ToList()
                .Select(ClipperUtils.ToLists).ToList()
            ;
        }

        /// <summary>
        /// Returns two results: the clip area minus the subject, then the parts of path lying
        /// inside subject. The path is added as an open polyline, so it is clipped as a line rather
        /// than an area.
        /// </summary>
        public static List<List<List<Point2D>>> CutPathByClip(List<Point2D> subject, List<Point2D> clip, List<Point2D> path)
        {
            var subjectClipperPolygon = new List<List<IntPoint>>(1) { ClipperUtils.ToClipperContour(subject) };
            var clipClipperPolygon = new List<List<IntPoint>>(1) { ClipperUtils.ToClipperContour(clip) };
            var pathClipperPolygon = new List<List<IntPoint>>(1) { ClipperUtils.ToClipperContour(path) };
            return new List<List<List<IntPoint>>>(2)
            {
                RawClipperOperation(clipClipperPolygon, subjectClipperPolygon, ClipType.ctDifference),
                RawClipperOperation(pathClipperPolygon, subjectClipperPolygon, ClipType.ctIntersection, isSubjectClosed: false)
            }
            .Select(ClipperUtils.ToLists).ToList()
            ;
        }

        public List<Polygon> IntersectionWith(Polygon other)
        {
            var newPolys = RawClipperOperation(other, ClipType.ctIntersection);
            return ClipperUtils.ToPolygons(newPolys);
        }

        /// <summary>
        /// All others go in as clip paths of a single run. The subject uses even-odd fill and the
        /// clip uses non-zero, so overlapping cutters still remove their combined area once.
        /// </summary>
        public List<Polygon> DifferenceWith(List<Polygon> others)
        {
            var clipperPolygon = ClipperUtils.ToClipperPolygon(this);
            var otherClipperPolygons = others.Select(other => ClipperUtils.ToClipperPolygon(other));
            var newPaths = new List<List<IntPoint>>();

            var clipper = new Clipper();
            clipper.AddPaths(clipperPolygon, PolyType.ptSubject, true);
            foreach (List<List<IntPoint>> otherClipperPolygon in otherClipperPolygons)
            {
                clipper.AddPaths(otherClipperPolygon, PolyType.ptClip, true);
            }

            clipper.Execute(ClipType.ctDifference, newPaths, PolyFillType.pftEvenOdd, PolyFillType.pftNonZero);
            return ClipperUtils.ToPolygons(newPaths);
        }

        /// <summary>
        /// Every polygon is added as a subject and no clip is given; a non-zero union then fuses
        /// everything that overlaps. The result may hold several separate polygons.
        /// </summary>
        public List<Polygon> MergeWith(List<Polygon> others)
        {
            var clipperPolygon = ClipperUtils.ToClipperPolygon(this);
            var otherClipperPolygons = others.Select(other => ClipperUtils.ToClipperPolygon(other));
            var newPaths = new List<List<IntPoint>>();

            var clipper = new Clipper();
            clipper.AddPaths(clipperPolygon, PolyType.ptSubject, true);
            foreach (List<List<IntPoint>> otherClipperPolygon in otherClipperPolygons)
            {
                clipper.AddPaths(otherClipperPolygon, PolyType.ptSubject, true);
            }

            clipper.Execute(ClipType.ctUnion, newPaths, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            return ClipperUtils.ToPolygons(newPaths);
        }

        /// <summary>
        /// Returns the pieces of the given lines that fall inside this polygon. Each line becomes a
        /// two-point open path, and a PolyTree is the output form Clipper uses when open paths are
        /// among the subjects.
        /// </summary>
        public List<Line2D> IntersectWith(List<Line2D> lines)
        {
            var clipperPolygon = ClipperUtils.ToClipperPolygon(this);
            var clipperPolygonLines = lines.Select(line => new List<Point2D>() { line.StartPoint, line.EndPoint }).Select(o => ClipperUtils.ToClipperContour(o)).ToList();
            var clipper = new Clipper();
            var pt = new PolyTree();

            clipper.AddPaths(clipperPolygon, PolyType.ptClip, true);
            clipper.AddPaths(clipperPolygonLines, PolyType.ptSubject, false);
            clipper.Execute(ClipType.ctIntersection, pt);

            return ClipperUtils.ToLines(Clipper.PolyTreeToPaths(pt));
        }

        /// <summary>
        /// Same setup as IntersectWith, but with a difference, so the pieces of the lines that fall
        /// outside the polygon are returned.
        /// </summary>
        public List<Line2D> CutoutWith(List<Line2D> lines)
        {
            var clipperPolygon = ClipperUtils.ToClipperPolygon(this);
            var clipperPolygonLines = lines.Select(line => new List<Point2D>() { line.StartPoint, line.EndPoint }).Select(o => ClipperUtils.ToClipperContour(o)).ToList();
            var clipper = new Clipper();
            var pt = new PolyTree();

            clipper.AddPaths(clipperPolygon, PolyType.ptClip, true);
            clipper.AddPaths(clipperPolygonLines, PolyType.ptSubject, false);
            clipper.Execute(ClipType.ctDifference, pt);

            return ClipperUtils.ToLines(Clipper.PolyTreeToPaths(pt));
        }

        /// <summary>
        /// Only edge-against-edge tests are made from the cached Lines, with no point containment
        /// check; the cost is the product of both edge counts.
        /// </summary>
        public bool AreIntersect(Polygon other)
        {
            return Lines.Any(line => other.Lines.Any(otherLine => Utils.RealIntersection(line, otherLine) != null));
        }
        public bool AreIntersect(Line2D otherLine)
        {
            return Lines.Any(line => Utils.RealIntersection(line, otherLine) != null);
        }

        /// <summary>
        /// Miter-joined offset of the outer contour and holes as closed shapes; a positive offset
        /// grows the area and a negative one shrinks it. All result paths are merged into one
        /// Polygon.
        /// </summary>
        public Polygon OffsetWith(double offset)
        {
            var clipperPolygon = ClipperUtils.ToClipperPolygon(this);
            var newPaths = new List<List<IntPoint>>();

            var clipperOffset = new ClipperOffset();
            clipperOffset.AddPaths(clipperPolygon, JoinType.jtMiter, EndType.etClosedPolygon);
            clipperOffset.Execute(ref newPaths, offset * 1e6);

            return ClipperUtils.ToPolygon(newPaths);
        }

        /// <summary>
        /// Same offset as OffsetWith, but each result path becomes its own Polygon, which suits
        /// cases where shrinking splits the shape.
        /// </summary>
        public List<Polygon> OffsetBy(double offset)
        {
            var clipperPolygon = ClipperUtils.ToClipperPolygon(this);
            var newPaths = new List<List<IntPoint>>();

            var clipperOffset = new ClipperOffset();
            clipperOffset.AddPaths(clipperPolygon, JoinType.jtMiter, EndType.etClosedPolygon);
            clipperOffset.Execute(ref newPaths, offset * 1e6);

            return newPaths.Select(ClipperUtils.ToPolygon).ToList();
        }

        public static List<Polygon> ContourOffsetBy(Contour contour, double offset)
        {
            var clipperPolygon = ClipperUtils.ToClipperPolygon(contour);
            var newPaths = new List<List<IntPoint>>();

            var clipperOffset = new ClipperOffset();
            clipperOffset.AddPaths(clipperPolygon, JoinType.jtMiter, EndType.etClosedPolygon);
            clipperOffset.Execute(ref newPaths, offset * 1e6);

            return newPaths.Select(ClipperUtils.ToPolygon).ToList();
        }

        /// <summary>
        /// Offsets an open polyline into a band, butt-ended by default. Combining all result paths
        /// into one Polygon is tried first; if that throws, each path is converted separately
        /// instead.
        /// </summary>
        public static List<Polygon> OffsetBy(List<Line2D> lines, double offset, JoinType joinType = JoinType.jtMiter, EndType endType = EndType.etOpenButt)
        {
            var clipperPolygon = new List<List<IntPoint>>() { ClipperUtils.ToClipperContour(GeneratedPointList(lines)) };
            var newPaths = new List<List<IntPoint>>();

            var clipperOffset = new ClipperOffset();
            clipperOffset.AddPaths(clipperPolygon, joinType, endType);
            clipperOffset.Execute(ref newPaths, offset * 1e6);

            var result = new List<Polygon>();
            try
            {
                result.Add(ClipperUtils.ToPolygon(newPaths));
            }
            catch
            {
                result = newPaths.Select(ClipperUtils.ToPolygon).ToList();
            }

            return result;
        }

        /// <summary>
        /// Assumes the lines are already chained end to start: AB, BC gives [A, B, C]. An empty
        /// list throws ArgumentOutOfRangeException at lines[lines.Count - 1].
        /// </summary>
        private static List<Point2D> GeneratedPointList(List<Line2D> lines)
        {
            var pointList = lines.Select(line => line.StartPoint).ToList();
            pointList.Add(lines[lines.Count - 1].EndPoint);

            return pointList;
        }

        /// <summary>
        /// Each chain of lines is offset on its own with the same rule as the single-chain
        /// overload, then the bands are merged. If MergeAll fails, the unmerged bands are returned.
        /// </summary>
        public static List<Polygon> OffsetBy(List<List<Line2D>> edges, double offset, JoinType joinType = JoinType.jtMiter, EndType endType = EndType.etOpenButt)
        {
            var clipperPolygon = edges.Select(GeneratedPointList).ToList().Select(ClipperUtils.ToClipperContour).ToList();
            var pols = new List<Polygon>();
            foreach (var pol in clipperPolygon)
            {
                var newPaths = new List<List<IntPoint>>();

                var clipperOffset = new ClipperOffset();
                clipperOffset.AddPaths(new List<List<IntPoint>>() { pol }, joinType, endType);
                clipperOffset.Execute(ref newPaths, offset * 1e6);
                try
                {
                    pols.Add(ClipperUtils.ToPolygon(newPaths));
                }
                catch
                {
                    pols.AddRange(newPaths.Select(ClipperUtils.ToPolygon));
                }
            }

            try
            {
                pols = MergeAll(pols);
            }
            catch { }

            return pols;
        }

        /// <summary>
        /// Repeatedly merges polygons whose edges cross until none do. Each merge removes one
        /// polygon from the queue.
        /// </summary>
        public static List<Polygon> MergeAll(List<Polygon> polygons)
        {
            List<Polygon> inner(List<Polygon> notMerged, List<Polygon> result)
            {
                if (notMerged.Count == 0)
                {
                    return result;
                }

                var polygon = notMerged.First();
                var rest = notMerged.Skip(1).ToList();
                // Example with [P, Q, R] where only P and R cross: the union PR is queued behind
                // Q, giving [Q, PR], and the check restarts with Q.
                var intersectPolygonIndex = rest.FindIndex(p => polygon.AreIntersect(p));
                if (intersectPolygonIndex < 0)
                {
                    return inner(rest, result.Concat(new List<Polygon>() { polygon }).ToList());
                }

                var polygonToMerge = rest[intersectPolygonIndex];
                var merged = polygon.MergeWith(polygonToMerge);
                return inner(rest.Where(p => p != polygonToMerge).Concat(new List<Polygon>() { merged }).ToList(), result);
            }

            return inner(polygons, new List<Polygon>());
        }

        /// <summary>
        /// Same loop as MergeAll, but it uses the list overload of MergeWith, so a merge may put
        /// several polygons back on the queue.
        /// </summary>
        public static List<Polygon> MergeAllv2(List<Polygon> polygons)
        {
            List<Polygon> inner(List<Polygon> notMerged, List<Polygon> result)
            {
                if (notMerged.Count == 0)
                {
                    return result;
                }

                var polygon = notMerged.First();
                var rest = notMerged.Skip(1).ToList();
                var intersectPolygonIndex = rest.FindIndex(p => polygon.AreIntersect(p));
                if (intersectPolygonIndex < 0)
                {
                    return inner(rest, result.Concat(new List<Polygon>() { polygon }).ToList());
                }

                var polygonToMerge = rest[intersectPolygonIndex];
                var merged = polygon.MergeWith(new List<Polygon>() { polygonToMerge });
                return inner(rest.Where(p => p != polygonToMerge).Concat(merged).ToList(), result);
            }

            return inner(polygons, new List<Polygon>());
        }

        /// <summary>
        /// Applies each inner polygon in turn to every current polygon, using difference by default
        /// or intersection when isIntersect is set. Pieces produced by one inner are processed by
        /// the next.
        /// </summary>
        public static List<Polygon> RemoveAll(List<Polygon> outterPols, List<Polygon> innerPols, bool isIntersect = false)
        {
            var finalPolys = outterPols.ToList();
            foreach (var inner in innerPols)
            {
                var childPolys = new List<Polygon>();
                foreach (var pol in finalPolys)
                {
                    var cutouts = isIntersect ? pol.IntersectionWith(inner) : pol.DifferenceWith(inner);
                    // An empty result keeps the polygon as it was. A polygon entirely covered by
                    // the cutter (difference) or disjoint from it (intersection) therefore stays
                    // unchanged.
                    if (cutouts != null && cutouts.Count > 0)
                    {
                        childPolys.AddRange(cutouts);
                    }
                    else
                    {
                        childPolys.Add(pol);
                    }
                }

                finalPolys = childPolys;
            }

            return finalPolys;
        }

        /// <summary>
        /// Folds all polygons into the first by successive unions, rebuilding the outline after
        /// each union by dropping short edges and re-chaining with FromLines. An empty input throws
        /// from First.
        /// </summary>
        public static Polygon MergeAllinOne(List<Polygon> polygons, double tol)
        {
            var first = polygons.First();
            var rest = polygons.Skip(1).ToList();

            var exceptions = new List<Polygon>();
            foreach (var pol in rest)
            {
                try
                {
                    var res = first.MergeWith(pol);
                    first = FromLines(CleanPoygonLines(tol, res));
                }
                catch (Exception)
                {
                    // Polygons whose merge failed are retried once, after all others have been
                    // merged, when the accumulated shape may accept them.
                    exceptions.Add(pol);
                }
            }

            if (exceptions.Count > 0)
            {
                foreach (var pol in exceptions)
                {
                    try
                    {
                        var res = first.MergeWith(pol);
                        first = FromLines(CleanPoygonLines(tol, res));
                    }
                    catch (Exception)
                    {
                        if (pol.Equals(rest[rest.Count - 1]) && first == null)
                        {
                            throw;
                        }
                    }
                }
            }

            return first;
        }

        /// <summary>
        /// Removes edges no longer than tol and rejoins the survivors into a ring. Example with tol
        /// 0.01 and edges AB, BC (length 0.001), CD, DA: AB becomes A→C, CD stays C→D, and DA
        /// becomes D→A.
        /// </summary>
        private static List<Line2D> CleanPoygonLines(double tol, Polygon res)
        {
            var lls = res.Lines.Where(o => o.Length > tol).ToList();
            for (var i = 1; i < lls.Count; i++)
            {
                lls[i - 1] = new Line2D(lls[i - 1].StartPoint, lls[i].StartPoint);
            }
            // If every edge was removed, the index -1 throws; MergeAllinOne catches this and
            // treats it as a failed merge.
            lls[lls.Count - 1] = new Line2D(lls[lls.Count - 1].StartPoint, lls[0].StartPoint);
            return lls;
        }

        /// <summary>
        /// Compares the outer contours with Contour.Equals and the holes through Contains on
        /// other.Holes.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Polygon;
            if (other == null)
            {
                return false;
            }

            var equalsContour = Contour.Equals(other.Contour);
            var equalsHoles = Holes.All(other.Holes.Contains);
            return equalsContour && equalsHoles;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// This polygon is the subject and other is the clip; the order decides the direction of a
        /// difference.
        /// </summary>
        private List<List<IntPoint>> RawClipperOperation(Polygon other, ClipType clipType)
        {
            var clipperPolygon = ClipperUtils.ToClipperPolygon(this);
            var otherClipperPolygon = ClipperUtils.ToClipperPolygon(other);
            return RawClipperOperation(clipperPolygon, otherClipperPolygon, clipType);
        }

        /// <summary>
        /// The clip is always closed, while the subject may be an open path (see CutPathByClip).
        /// The two-argument Execute uses Clipper's default even-odd fill for both.
        /// </summary>
        private static List<List<IntPoint>> RawClipperOperation(List<List<IntPoint>> subject, List<List<IntPoint>> clip, ClipType clipType, bool isSubjectClosed = true)
        {
            var newPaths = new List<List<IntPoint>>();

            var clipper = new Clipper();
            clipper.AddPaths(subject, PolyType.ptSubject, isSubjectClosed);
            clipper.AddPaths(clip, PolyType.ptClip, true);
            clipper.Execute(clipType, newPaths);

            return newPaths;
        }

        /// <summary>
        /// A point counts as inside when the outer contour contains it and none of the holes do.
        /// </summary>
        public bool IsPointInside(Point2D point)
        {
            var isInside = Contour.IsPointInside(point);
            var isInsideAnyHole = Holes.Any(hole => hole.IsPointInside(point));
            return isInside && !isInsideAnyHole;
        }

        /// <summary>
        /// Net area: the outer area minus the sum of hole areas. AreaExt gives the outer area only.
        /// </summary>
        public double Area()
        {
            return Contour.Area() - Holes.Select(h => h.Area()).Sum(o => o);
        }

        public double AreaExt()
        {
            return Contour.Area();
        }

        /// <summary>
        /// Counts hole boundaries as well, so a square of side 10 with a hole of side 2 gives 40 +
        /// 8 = 48.
        /// </summary>
        public double Perimeter()
        {
            return Contour.Perimeter() + Holes.Select(h => h.Perimeter()).Sum(o => o);
        }

        /// <summary>
        /// Returns the parts of line that lie inside the polygon. The points used are crossings
        /// with every edge plus any endpoint that is inside or on an edge. They are sorted along
        /// the line and paired 0–1, 2–3, and so on.
        /// </summary>
        public List<Line2D> ConjunctionWith(Line2D line)
        {
            var lines = Holes.Select(hole => hole.LinesNotClockwise).SelectMany(s => s).Concat(Contour.Lines);

            var endPoints = Utils.ToList(line)
                .Where(point => lines.Any(l => Utils.IsPointOnLineEdge(l, point)) || IsPointInside(point));

            // Crossings at the line's own endpoints are excluded here and come back through
            // endPoints only if they qualify. Distinct then drops repeats where adjacent edges
            // share a vertex.
            var points = lines
                .Select(polygonLine => Utils.RealIntersection(line, polygonLine))
                .Where(p => p != null)
                .Select(p => p.Value)
                .Where(p => !Utils.ToList(line).Contains(p))
                .Concat(endPoints)
                .Distinct()
                .OrderBy(o => o.X).OrderBy(o => o.Y)
                .ToList()
            ;

            // Fewer than two points cannot form a segment, for example a line wholly outside the
            // polygon.
            if (points.Count() <= 1)
            {
                return new List<Line2D>();
            }

            // Example: the line (0,1)–(10,1) through the square [2,8]×[0,8] yields points (2,1)
            // and (8,1), giving one segment. The endpoints lie outside, so they are not added.
            return points.Select((_, index) => index).Where(index => index % 2 == 0).Select(index => new Line2D(points[index], points.Next(index))).ToList();
        }

        public bool HasHoles()
        {
            return Holes != null && Holes.Count > 0;
        }
    }
}
