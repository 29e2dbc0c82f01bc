/*
 * Geometry helpers built on MathNet.Spatial points, lines, vectors and planes. They cover cyclic
 * neighbour access, contour and polyline conversion and simplification, orientation and convexity
 * tests, tolerance-based point and segment relations, segment intersections, sideways offsetting,
 * and the splitting, trimming and de-duplication of 2D line sets. A contour is a list of segments
 * in which each end point meets the next segment's start. ContourToPoints and PointsToContour
 * convert between that and a vertex list, and Next/Prev supply the wrap-around that
 * SimplifyContour, IsClockwise and ContourDirection depend on. The line-set helpers chain:
 * SplitAndCutLines drives CutOrSplitOrSwallow, which uses OrderPointAlongLine and RemoveDoubled,
 * while FilterOutLines relies on SwallowLinesByThemSelves and EqualsOrContainedLines. The class
 * keeps no mutable state, only constants, and most tolerances default to 1e-5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using MathNet.Spatial.Units;
using Line2D = MathNet.Spatial.Euclidean.Line2D;
using Point2D = MathNet.Spatial.Euclidean.Point2D;
using Point3D = MathNet.Spatial.Euclidean.Point3D;
using Vector2D = MathNet.Spatial.Euclidean.Vector2D;

namespace SpatialUtils
{
    /// <summary>
    /// Static and non-generic, which is what lets the `this` methods below act as extension methods
    /// on IEnumerable, double, Point2D and Line2D.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Global +Z axis; BBoxOfContour uses the same axis as the normal of the frame it builds.
        /// </summary>
        public static readonly UnitVector3D UP_VECTOR = UnitVector3D.ZAxis;

        const double ZERO = 0.0;
        /// <summary>
        /// Smallest magnitude that PositiveNotZero and NotZero let through, lower bound for
        /// MyRound's eps, tolerance of isEqual and GetLineIntersection3D, and TeeSectionWelMin's
        /// result on failure.
        /// </summary>
        public const double ZERO_LIMIT_UNI = 1e-8;
        /// <summary>
        /// Default outward offset that MergeToPolygon applies to each input before merging.
        /// </summary>
        public const double Offset_Tolerance = 0.01;

        public const double POSITIVE_LIMIT = 0.0;

        /// <summary>
        /// Cyclic successor by index: the last index wraps to 0, so in a 3-element sequence index 2
        /// yields element 0. Any other index goes to ElementAt as index + 1, so -1 also yields
        /// element 0.
        /// </summary>
        public static T Next<T>(this IEnumerable<T> elements, int index) {
            return elements.ElementAt(index == elements.Count() - 1 ? 0 : index + 1);
        }
        /// <summary>
        /// IndexOf returns the first equal element, so with duplicates the successor of the first
        /// copy is returned; an absent element gives -1, which the index overload maps to element
        /// 0.
        /// </summary>
        public static T Next<T>(IEnumerable<T> elements, T element) {
            return Next(elements, elements.ToList().IndexOf(element));
        }

        /// <summary>
        /// Cyclic predecessor: index 0 wraps to the last element, so in a 3-element sequence index
        /// 0 yields element 2.
        /// </summary>
        public static T Prev<T>(IEnumerable<T> elements, int index) {
            return elements.ElementAt(index == 0 ? elements.Count() - 1 : index - 1);
        }

        /// <summary>
        /// An element that is absent gives IndexOf -1, so the index overload asks ElementAt for -2,
        /// which throws ArgumentOutOfRangeException.
        /// </summary>
        public static T Prev<T>(IEnumerable<T> elements, T element) {
            return Prev(elements, elements.ToList().IndexOf(element));
        }

        /// <summary>
        /// Removes every vertex that lies on the segment joining its current neighbours. Example:
        /// (0,0),(1,0),(2,0),(2,2),(0,2) loses (1,0), which sits on (0,0)-(2,0), and keeps the four
        /// corners.
        /// </summary>
        public static List<Point3D> SimplifyContour(List<Point3D> contour) {
            // Recursive walk: `before` holds the vertices kept so far and `after` holds the vertex
            // under test followed by the untested ones. Recursion depth equals the vertex count,
            // and each step copies the lists.
            List<Point3D> inner(List<Point3D> before, List<Point3D> after) {
                if (after.Count == 0) {
                    return before;
                }
                else {
                    // Neighbours are looked up in the reduced contour, so a dropped vertex is no
                    // longer a neighbour. When `before` is empty, Prev wraps to the contour's last
                    // vertex, so the first vertex is also tested against the closing edge.
                    var points = before.Concat(after).ToList();
                    var point = after.First();
                    var index = points.IndexOf(point);
                    var before_point = Prev(points, index);
                    var after_point = Next(points, index);
                    // PointOnLine clamps to the segment, so only a vertex lying between its
                    // neighbours is removed; a spike that runs past a neighbour stays.
                    var new_before = PointOnLine(new Line3D(before_point, after_point), point) ? 
                        before : before.Concat(new List<Point3D>() { point }).ToList();
                    return inner(new_before, after.Skip(1).ToList());
                }
            }
            return inner(new List<Point3D>(), contour);
        }

        /// <summary>
        /// Merges collinear line pieces that touch or overlap into single lines and keeps every
        /// line that has no partner unchanged.
        /// </summary>
        public static List<Line2D> SimplifyLines(List<Line2D> lines) {
            IEnumerable<Line2D> inner(IEnumerable<Line2D> left, IEnumerable<Line2D> result) {
                if (left.Count() == 0) {
                    return result;
                }
                // Takes the head of the queue and looks for a partner in the rest of the queue.
                var line = left.First();
                var rest = left.Skip(1);
                try {
                    // A partner has an end point on `line` and the same or the exactly opposite
                    // direction; the direction test uses exact equality with no tolerance. When
                    // nothing matches, First throws and the catch below treats the line as final.
                    var lineToJoin = rest.First(otherLine =>
                        (PointOnLine(line, otherLine.StartPoint) || PointOnLine(line, otherLine.EndPoint)) &&
                        (otherLine.Direction.Equals(line.Direction) || otherLine.Direction.Negate().Equals(line.Direction)));
                    // The merged line spans the farthest-apart pair of the four end points.
                    // Example: (0,0)-(1,0) and (1,0)-(3,0) give the six pairs, and the longest is
                    // (0,0)-(3,0) at length 3.
                    var allPoints = new List<Point2D>() { line.StartPoint, line.EndPoint, lineToJoin.StartPoint, lineToJoin.EndPoint };
                    var farthest = allPoints.Take(allPoints.Count() - 1)
                        .Select((start, index) => allPoints.Skip(index + 1).Select(end => (start, end)))
                        .SelectMany(p => p)
                        .OrderBy(p => p.Item1.DistanceTo(p.Item2))
                        .Last();
                    // The partner is removed by value, and the merged line goes to the end of the
                    // queue. It is therefore tested again and can absorb further pieces, while
                    // `line` itself is dropped.
                    return inner(rest.Where(l => l != lineToJoin)
                        .Concat(new List<Line2D>() { new Line2D(farthest.Item1, farthest.Item2) }), result);
                }
                catch {
                    // Reached through any exception, including the InvalidOperationException from
                    // First when no partner exists; the line moves to the result unchanged.
                    return inner(rest, result.Concat(new List<Line2D>() { line }));
                }
            }
            return inner(lines, new List<Line2D>()).ToList();
        }

        /// <summary>
        /// Sums the cross products of consecutive unit directions, each being the sine of the turn
        /// at a vertex; the wrap-around comes from Next. Example: the square
        /// (0,0)→(1,0)→(1,1)→(0,1) turns +1 four times, giving a sum of 4, so it is
        /// counter-clockwise. A negative sum means clockwise, and an empty or straight contour
        /// gives 0, which returns false.
        /// </summary>
        public static bool IsClockwise(List<Line2D> contour) {
            var s = contour.Select((segment, index) => {
                var nextSegment = Next(contour, index);
                return segment.Direction.CrossProduct(nextSegment.Direction);
            }).Sum();
            return s < 0;
        }

        /// <summary>
        /// Closes the vertex list with PointsToContour, so the last→first edge takes part in the
        /// turn sum.
        /// </summary>
        public static bool IsClockwise(List<Point2D> contour) {
            return IsClockwise(PointsToContour(contour));
        }

        /// <summary>
        /// Takes the turn normal at the vertex between the last and first segments as the reference
        /// and reports non-convex when any other consecutive pair turns exactly the opposite way.
        /// If the reference vertex is itself reflex, the comparison runs against it instead.
        /// </summary>
        public static bool IsConvex(List<Line3D> contour) {
            var start_line = contour.Last();
            // Reference turn: the cross product of the closing segment's direction with the first
            // segment's direction.
            var start_dir = start_line.Direction.CrossProduct(contour[0].Direction);
            // Only the pairs (i, i+1) for i < Count-1 are compared, because the closing pair is
            // already the reference. At least one segment is needed, since Last and [0] throw on
            // an empty list.
            var result = contour
                .Take(contour.Count - 1)
                .Select((segment, index) => {
                    var nextSegment = contour[index + 1];
                    return segment.Direction.CrossProduct(nextSegment.Direction);
                })
                .Any(dir => dir.Negate().Equals(start_dir, 1e-5));
            return !result;
        }

        /// <summary>
        /// 2D version of the same test, using scalar cross products. For a rectangle every turn is
        /// +1 (or -1 when clockwise), so no turn equals the negated reference and the result is
        /// true. For an L-shape, the reflex corner gives the opposite sign at right angles and the
        /// result is false.
        /// </summary>
        public static bool IsConvex(List<Line2D> contour) {
            var start_line = contour.Last();
            var start_dir = start_line.Direction.CrossProduct(contour[0].Direction);
            // Calls Equals(start_dir, -dir, 1e-5), the double overload of this class, so the turns
            // are compared as numbers within 1e-5.
            var result = contour
                .Take(contour.Count - 1)
                .Select((segment, index) => {
                    var nextSegment = contour[index + 1];
                    return segment.Direction.CrossProduct(nextSegment.Direction);
                })
                .Any(dir => Equals(start_dir, dir * -1, 1e-5));
            return !result;
        }

        /// <summary>
        /// True only for exactly four segments whose longest and shortest lengths agree within
        /// 1e-5; no angle is checked, so a rhombus also passes.
        /// </summary>
        public static bool IsQuadrate(List<Line2D> contour) {
            if (contour.Count() == 4) {
                return Equals(contour.Max(l => l.Length), contour.Min(l => l.Length), 1e-5);
            }
            return false;
        }

        /// <summary>
        /// Takes each segment's start point; in a closed contour each end point repeats the next
        /// start, so no vertex is lost.
        /// </summary>
        public static List<Point3D> ContourToPoints(List<Line3D> contour) {
            return contour.Select(segment => segment.StartPoint).ToList();
        }

        public static List<Point2D> ContourToPoints(List<Line2D> contour) {
            return contour.Select(segment => segment.StartPoint).ToList();
        }

        /// <summary>
        /// Closed conversion: n points give n segments, the last one running from the final point
        /// back to the first.
        /// </summary>
        public static List<Line3D> PointsToContour(List<Point3D> points) {
            return points.Select((point, index) => {
                var nextPoint = points.ElementAt(index == points.Count() - 1 ? 0 : index + 1);
                return new Line3D(point, nextPoint);
            }).ToList();
        }

        /// <summary>
        /// 2D counterpart of the closed conversion; a single point produces one segment from the
        /// point to itself.
        /// </summary>
        public static List<Line2D> PointsToContour(List<Point2D> points) {
            return points.Select((point, index) => {
                var nextPoint = points.ElementAt(index == points.Count() - 1 ? 0 : index + 1);
                return new Line2D(point, nextPoint);
            }).ToList();
        }

        /// <summary>
        /// Open conversion: n points give n-1 lines with no closing segment, and an empty or
        /// one-point list gives no lines.
        /// </summary>
        public static List<Line3D> PointsToLines(List<Point3D> points) {
            return points.Take(points.Count() - 1)
                .Select((point, index) => new Line3D(point, points.ElementAt(index + 1))).ToList();
        }

        public static List<Line2D> PointsToLines(List<Point2D> points) {
            return points.Take(points.Count() - 1)
                .Select((point, index) => new Line2D(point, points.ElementAt(index + 1))).ToList();
        }

        /// <summary>
        /// Returns the unit normal given by the contour's winding: the sum of the turn cross
        /// products, normalised. A counter-clockwise square in the XY plane gives (0,0,1).
        /// </summary>
        public static UnitVector3D ContourDirection(List<Line3D> contour) {
            // Round-trips through the vertex list so that SimplifyContour can drop vertices lying
            // on a segment; in the simplified contour consecutive segments are not collinear.
            var simplifiedContour = PointsToContour(SimplifyContour(ContourToPoints(contour)));
            return simplifiedContour
                .Select((segment, index) => {
                    var nextSegment = Next(simplifiedContour, index);
                    return segment.Direction.CrossProduct(nextSegment.Direction).ToVector3D();
                })
                .Aggregate(new Vector3D(0.0, 0.0, 0.0), (acc, v) => acc + v)
                .Normalize();
        }

        /// <summary>
        /// Among the contour vertices that lie off the infinite line, finds the largest
        /// perpendicular distance measured in searchDirection. Vertices on the other side are
        /// ignored.
        /// </summary>
        public static double DistanceToFurtherPoint(Line3D line, List<Line3D> contour, UnitVector3D searchDirection) {
            return ContourToPoints(contour)
                .Where(point => line.ClosestPointTo(point, false) != point)
                .Select(point => line.LineTo(point, false))
                .Where(l => l.Direction.Equals(searchDirection, 1e-5))
                .Max(l => l.Length);
        }

        /// <summary>
        /// Walks from startPoint, adding each vector to the previous point: n vectors give n+1
        /// points. Example: start (0,0) with [(1,0),(0,2)] gives (0,0),(1,0),(1,2).
        /// </summary>
        public static List<Point3D> PointsPath(Point3D startPoint, List<Vector3D> path) {
            return path.Aggregate(new List<Point3D>() { startPoint }, (points, vector) => 
                    points.Concat(new List<Point3D>() { points[points.Count - 1] + vector }).ToList());
        }

        /// <summary>
        /// 2D version of the cumulative walk, with the same n+1 result.
        /// </summary>
        public static List<Point2D> PointsPath(Point2D startPoint, List<Vector2D> path) {
            return path.Aggregate(new List<Point2D>() { startPoint }, (points, vector) => 
                    points.Concat(new List<Point2D>() { points[points.Count - 1] + vector }).ToList());
        }

        /// <summary>
        /// Arithmetic mean of the vertices, not the area centroid; an empty list divides 0 by 0 and
        /// yields NaN coordinates.
        /// </summary>
        public static Point2D GetCenter(List<Point2D> points) {
            var sum = points.Aggregate(new Point2D(0.0, 0.0), (acc, p) => 
                    new Point2D(acc.X + p.X, acc.Y + p.Y));
            return new Point2D(sum.X / points.Count, sum.Y / points.Count);
        }

        /// <summary>
        /// Midpoint of two points.
        /// </summary>
        public static Point2D GetCenter(Point2D point1, Point2D point2) {
            return new Point2D((point1.X + point2.X) / 2.0, (point1.Y + point2.Y) / 2.0);
        }

        /// <summary>
        /// Strict comparison, so a difference equal to epsilon counts as unequal. The unqualified
        /// Equals(a, b, eps) calls on doubles in this class resolve here.
        /// </summary>
        public static bool Equals(this double first, double second, double epsilon = 1E-05) {
            return Math.Abs(first - second) < epsilon;
        }

        /// <summary>
        /// Relative change measured against oldValue: old 200 and new 150 give 0.25. Equal values
        /// return 0 first, which avoids 0/0. A zero oldValue with a different newValue divides by
        /// zero and gives Infinity.
        /// </summary>
        public static double GetPercentDifference(double oldValue, double newValue) {
            if (newValue == oldValue) return 0.0;
            return Math.Abs((newValue - oldValue) / oldValue);
        }

        /// <summary>
        /// Drops Z.
        /// </summary>
        public static Point2D ToPoint2D(Point3D point) {
            return new Point2D(point.X, point.Y);
        }

        /// <summary>
        /// Places the point at height z, which defaults to 0.
        /// </summary>
        public static Point3D ToPoint3D(this Point2D point, double z = 0.0) {
            return new Point3D(point.X, point.Y, z);
        }

        /// <summary>
        /// Vector from start to end.
        /// </summary>
        public static Vector3D ToVector3D(Point3D start, Point3D end) {
            return new Vector3D(end.X - start.X, end.Y - start.Y, end.Z - start.Z);
        }

        /// <summary>
        /// Local 2D coordinates of point in the frame with origin startPoint and axes X and Y,
        /// found by dot products. Example: X=(1,0,0), Y=(0,1,0), start (1,1,0) and point (3,4,5)
        /// give (2,3); the out-of-plane component is discarded.
        /// </summary>
        public static Point2D InXY(UnitVector3D X, UnitVector3D Y, Point3D startPoint, Point3D point) {
            var resultVector = ToVector3D(startPoint, point);
            return new Point2D(resultVector.DotProduct(X), resultVector.DotProduct(Y));
        }

        /// <summary>
        /// Intersects the infinite lines first, then keeps the point only if it lies on both
        /// segments: each segment's clamped closest point must coincide with it within eps.
        /// Parallel lines give null from IntersectWith.
        /// </summary>
        public static Point2D? RealIntersection(Line2D first, Line2D second, double eps = 1E-05) {
            var intersectionPoint = first.IntersectWith(second);
            if (intersectionPoint == null) {
                return null;
            }
            var pointOnFirst = first.ClosestPointTo(intersectionPoint.Value, true);
            if (!pointOnFirst.Equals(intersectionPoint.Value, eps)) {
                return null;
            }
            var pointOnSecond = second.ClosestPointTo(intersectionPoint.Value, true);
            if (!pointOnSecond.Equals(intersectionPoint.Value, eps)) {
                return null;
            }
            return intersectionPoint;
        }

        /// <summary>
        /// Same as RealIntersection, but a hit at either end of baseLine within eps counts as no
        /// intersection; notTouchedLine's ends may still be hit.
        /// </summary>
        public static Point2D? RealIntersectionWithoutTouchingBaseLine(Line2D baseLine, Line2D notTouchedLine, double eps = 1e-5) {
            var r = RealIntersection(baseLine, notTouchedLine, eps);
            if (r == null) {
                return null;
            }
            if (r.Value.Equals(baseLine.StartPoint, eps) || r.Value.Equals(baseLine.EndPoint, eps)) {
                return null;
            }
            return r;
        }

        /// <summary>
        /// Stricter variant: a hit at any end point of either segment is rejected, leaving only
        /// proper crossings in the interiors.
        /// </summary>
        public static Point2D? RealIntersectionWithoutTouching(Line2D baseLine, Line2D notTouchedLine, double eps = 1e-5) {
            var r = Utils.RealIntersection(baseLine, notTouchedLine, eps);
            if (r == null) {
                return null;
            }
            if (r.Value.Equals(notTouchedLine.StartPoint, eps) || r.Value.Equals(notTouchedLine.EndPoint, eps) || r.Value.Equals(baseLine.StartPoint, eps) || r.Value.Equals(baseLine.EndPoint, eps)) {
                return null;
            }
            return r;
        }

        /// <summary>
        /// Tests only the two end points against the polygon built from the contour's start points;
        /// the middle of the line may still leave the polygon. The polygon is rebuilt on every
        /// call.
        /// </summary>
        public static bool StartAndEndInsideOfPolygon(List<Line2D> contour, Line2D line) {
            var polygon = new Polygon2D(ContourToPoints(contour));
            var startPointIsInside = polygon.EnclosesPoint(line.StartPoint);
            var endPointIsInside = polygon.EnclosesPoint(line.EndPoint);
            return startPointIsInside && endPointIsInside;
        }

        /// <summary>
        /// True when at least one end point is outside and no contour segment crosses or touches
        /// the line within 1e-5.
        /// </summary>
        public static bool IsLineFullyOutsideOfContour(List<Line2D> contour, Line2D line) {
            return !StartAndEndInsideOfPolygon(contour, line) && 
                contour.Any(segment => Utils.RealIntersection(segment, line, 1e-5) != null) == false;
        }

        /// <summary>
        /// Same test as StartAndEndInsideOfPolygon: both ends inside, with crossings not checked.
        /// </summary>
        public static bool IsLineFullyInsideContour(List<Line2D> contour, Line2D line) {
            return StartAndEndInsideOfPolygon(contour, line);
        }

        /// <summary>
        /// Rotates 90° clockwise: (1,0) becomes (0,-1).
        /// </summary>
        public static Vector2D Perpendicular(Vector2D other) {
            return new Vector2D(other.Y, -other.X);
        }

        /// <summary>
        /// Same clockwise rotation applied to the X and Y of a 3D unit vector; Z is ignored.
        /// </summary>
        public static Vector2D Perpendicular(UnitVector3D other) {
            return new Vector2D(other.Y, -other.X);
        }

        /// <summary>
        /// Lifts a 2D vector to 3D with the given z component.
        /// </summary>
        public static Vector3D ToVector3D(Vector2D vector, double z = 0.0) {
            return new Vector3D(vector.X, vector.Y, z);
        }

        public static Vector2D ToVector2D(Vector3D vector) {
            return new Vector2D(vector.X, vector.Y);
        }

        /// <summary>
        /// Lifts both ends to the same height z.
        /// </summary>
        public static Line3D ToLine3D(Line2D line, double z = 0.0) {
            return new Line3D(ToPoint3D(line.StartPoint, z), ToPoint3D(line.EndPoint, z));
        }

        public static Line2D ToLine2D(Line3D line) {
            return new Line2D(ToPoint2D(line.StartPoint), ToPoint2D(line.EndPoint));
        }

        /// <summary>
        /// Translates both ends by the same vector, keeping direction and length.
        /// </summary>
        public static Line3D MoveOnVector(Line3D line, Vector3D vector) {
            return new Line3D(line.StartPoint + vector, line.EndPoint + vector);
        }

        public static Line2D MoveOnVector(Line2D line, Vector2D vector) {
            return new Line2D(line.StartPoint + vector, line.EndPoint + vector);
        }

        public static Point2D Move(this Point2D point, Vector2D vector) {
            return point + vector;
        }

        /// <summary>
        /// Applies MoveOnVector to each line and returns a new list.
        /// </summary>
        public static List<Line3D> MoveLinesOnVector(List<Line3D> lines, Vector3D vector) {
            return lines.Select(line => MoveOnVector(line, vector)).ToList();
        }

        /// <summary>
        /// Matches only the two end points, within epsilon; interior points are not considered.
        /// </summary>
        public static bool IsPointOnLineEdge(Line2D line, Point2D point, double epsilon = 1e-5) {
            return line.StartPoint.Equals(point, epsilon) || line.EndPoint.Equals(point, epsilon);
        }

        public static bool IsPointOnLineEdge(Line3D line, Point3D point, double epsilon = 1e-5) {
            return line.StartPoint.Equals(point, epsilon) || line.EndPoint.Equals(point, epsilon);
        }

        /// <summary>
        /// Reflects each end point through the plane. Direction is not swapped, so each mirrored
        /// line still runs from the image of its start to the image of its end.
        /// </summary>
        public static List<Line3D> MirrorAbout(Plane plane, List<Line3D> lines) {
            return lines.Select(line => new Line3D(plane.MirrorAbout(line.StartPoint), plane.MirrorAbout(line.EndPoint))).ToList();
        }

        public static List<List<Line3D>> MirrorAbout(Plane plane, List<List<Line3D>> polylines) {
            return polylines.Select(polyline => MirrorAbout(plane, polyline)).ToList();
        }

        /// <summary>
        /// Projects onto the horizontal plane and renormalises through UnitVector3D.Create:
        /// (0.6,0,0.8) becomes (1,0,0).
        /// </summary>
        public static UnitVector3D IgnoreZVector(UnitVector3D vector) {
            return UnitVector3D.Create(vector.X, vector.Y, 0.0);
        }

        /// <summary>
        /// Swaps the ends.
        /// </summary>
        public static Line3D Reverse(Line3D line) {
            return new Line3D(line.EndPoint, line.StartPoint);
        }

        public static Line2D Reverse(this Line2D line) {
            return new Line2D(line.EndPoint, line.StartPoint);
        }

        /// <summary>
        /// Reverses both the list order and each line, so a chain A→B, B→C becomes C→B, B→A and
        /// stays connected with the opposite winding.
        /// </summary>
        public static List<Line3D> ChangeBypass(List<Line3D> contour) {
            return contour.AsEnumerable().Reverse().Select(Reverse).ToList();
        }

        public static List<Line2D> ChangeBypass(List<Line2D> contour) {
            return contour.AsEnumerable().Reverse().Select(Reverse).ToList();
        }

        /// <summary>
        /// Uses the first line's two ends and the second line's end point, so at least two lines
        /// are needed; collinear points do not define a unique plane.
        /// </summary>
        public static Plane PlaneFromLines(List<Line3D> lines) {
            return Plane.FromPoints(lines[0].StartPoint, lines[0].EndPoint, lines[1].EndPoint);
        }

        /// <summary>
        /// Midpoint reached by moving half the length along the unit direction from the start.
        /// </summary>
        public static Point3D LineCenter(Line3D line) {
            return line.StartPoint + line.Direction.ScaleBy(line.Length / 2.0);
        }

        public static Point2D LineCenter(Line2D line) {
            return line.StartPoint + line.Direction.ScaleBy(line.Length / 2.0);
        }

        /// <summary>
        /// Lifts to z = 0, chains the lines with the 3D version and projects the result back, so 2D
        /// and 3D chaining follow the same rules.
        /// </summary>
        public static List<List<Line2D>> LinesToPolylines(List<Line2D> lines) {
            return LinesToPolylines(lines.Select(l => ToLine3D(l)).ToList()).Select(p => p.Select(l => ToLine2D(l)).ToList()).ToList();
        }

        /// <summary>
        /// Greedily grows chains. The current chain is extended at its start or end by any
        /// remaining line with an end point within 1e-5 of the chain's free ends, and a new chain
        /// starts when neither end has a match. Lines are re-oriented so that each chain runs end
        /// to start continuously.
        /// </summary>
        public static List<List<Line3D>> LinesToPolylines(List<Line3D> lines) {
            var polylines = new List<List<Line3D>>();
            if (lines.Count > 0) {
                // Works on a copy, so the caller's list is untouched.
                var remainLines = lines.ToList();
                polylines.Add(new List<Line3D>() { remainLines.First() });
                remainLines = remainLines.Skip(1).ToList();
                var same = false;
                while (remainLines.Count > 0) {
                    // Snapshot of the remaining lines, taken before any removal in this pass, so
                    // that endLine, an index into the list as it stood before the start-side
                    // removal, still picks the right line.
                    var tempLines = new List<Line3D>(remainLines);
                    // Free ends of the current chain: the start of its first line and the end of
                    // its last line.
                    var startPoint = polylines[polylines.Count - 1][0].StartPoint;
                    var endPoint = polylines[polylines.Count - 1][polylines[polylines.Count - 1].Count - 1].EndPoint;
                    var startLine = remainLines.FindIndex(line => IsPointOnLineEdge(line, startPoint));
                    var endLine = remainLines.FindIndex(line => IsPointOnLineEdge(line, endPoint));
                    if (startLine != -1) {
                        var fitLine = tempLines.ElementAt(startLine);
                        // Removal is by value, so every line equal to the matched one leaves the
                        // pool.
                        remainLines = remainLines.Where(l => l != fitLine).ToList();
                        same = false;
                        // Prepended so that its end point meets the chain start; it is reversed
                        // when its own start is the matching end.
                        polylines[polylines.Count - 1].Insert(0, 
                            fitLine.StartPoint == startPoint ? Reverse(fitLine) : fitLine);
                    }
                    // The check against startLine keeps one line from being attached at both ends,
                    // as when a single line closes a loop.
                    if (endLine != -1 && endLine != startLine) {
                        var fitLine = tempLines.ElementAt(endLine);
                        remainLines = remainLines.Where(l => l != fitLine).ToList();
                        same = false;
                        // Appended so that its start meets the chain end, reversed otherwise.
                        polylines[polylines.Count - 1].Add(
                            fitLine.StartPoint == endPoint ? fitLine : Reverse(fitLine));
                    }
                    // Both searches failed (-1 + -1), so the chain is finished and a new one is
                    // seeded with the next remaining line.
                    if (startLine + endLine == -2) {
                        same = false;
                        polylines.Add(new List<Line3D>() { remainLines.First() });
                        remainLines = remainLines.Skip(1).ToList();
                    }
                    if (same) {
                        return polylines;
                    }
                    else {
                        same = true;
                    }
                }
            }
            return polylines;
        }

        /// <summary>
        /// True when both ends of `second` coincide with end points of `one`, in either order, i.e.
        /// the same segment regardless of direction.
        /// </summary>
        public static bool AreLinesSimilar(Line3D one, Line3D second) {
            return IsPointOnLineEdge(one, second.StartPoint) && IsPointOnLineEdge(one, second.EndPoint);
        }

        /// <summary>
        /// Uses the closest points between the two bounded segments; the segments meet when those
        /// points coincide within 1e-5.
        /// </summary>
        public static bool AreIntersect(Line3D one, Line3D other) {
            var pointsBetween = one.ClosestPointsBetween(other, true);
            return pointsBetween.Item1.Equals(pointsBetween.Item2, 1e-5);
        }

        /// <summary>
        /// Returns the end point that is not `point`. When `point` matches neither end, the start
        /// is returned.
        /// </summary>
        public static Point2D Opposite(Line2D line, Point2D point) {
            return !line.StartPoint.Equals(point, 1e-5) ? line.StartPoint : line.EndPoint;
        }

        /// <summary>
        /// True for points at an end or anywhere on the bounded segment within epsilon. Example:
        /// (5,0) and (0,0) are on (0,0)-(10,0); (11,0) is not.
        /// </summary>
        public static bool PointOnLine(Line2D line, Point2D point, double epsilon = 1e-5) {
            return IsPointOnLineEdge(line, point, epsilon) || Equals(point.DistanceTo(line.ClosestPointTo(point, true)), 0.0, epsilon);
        }

        /// <summary>
        /// Interior-only version of PointOnLine: on (0,0)-(10,0), (5,0) passes and the end point
        /// (0,0) fails.
        /// </summary>
        public static bool PointInLine(Line2D line, Point2D point, double epsilon = 1e-5) {
            return !IsPointOnLineEdge(line, point, epsilon) && Equals(point.DistanceTo(line.ClosestPointTo(point, true)), 0.0, epsilon);
        }

        /// <summary>
        /// 3D version of PointOnLine: end points count, and the distance is measured to the bounded
        /// segment.
        /// </summary>
        public static bool PointOnLine(Line3D line, Point3D point, double epsilon = 1e-5) {
            return IsPointOnLineEdge(line, point, epsilon) || Equals(point.DistanceTo(line.ClosestPointTo(point, true)), 0.0, epsilon);
        }

        /// <summary>
        /// Line from point to point + vector.
        /// </summary>
        public static Line3D MakeLine3D(Point3D point, Vector3D vector) {
            return new Line3D(point, point + vector);
        }

        /// <summary>
        /// Lifts a planar line into 3D with independent heights: the start at startOff, the end at
        /// endOff.
        /// </summary>
        public static Line3D MakeLine3D(Point2D start2D, Vector2D vector, double startOff, double endOff) {
            var start = new Point3D(start2D.X, start2D.Y, startOff);
            var end2D = start2D + vector;
            var end = new Point3D(end2D.X, end2D.Y, endOff);
            return new Line3D(start, end);
        }

        public static Line2D MakeLine2D(Point2D point, Vector2D vector) {
            return new Line2D(point, point + vector);
        }

        /// <summary>
        /// The two end points as a list, start first.
        /// </summary>
        public static List<Point2D> ToList(Line2D line) {
            return new List<Point2D>() { line.StartPoint, line.EndPoint };
        }

        /// <summary>
        /// Trims `length` from both ends: a 10-long line shrunk by 2 becomes 6 long. When length
        /// exceeds half the line, the ends pass each other and the result points the other way.
        /// </summary>
        public static Line2D ShrinkWith(Line2D line, double length) {
            return new Line2D(line.StartPoint + line.Direction.ScaleBy(length),
                line.EndPoint - line.Direction.ScaleBy(length));
        }

        public static Line3D ShrinkWith(Line3D line, double length) {
            return new Line3D(line.StartPoint + line.Direction.ScaleBy(length),
                line.EndPoint - line.Direction.ScaleBy(length));
        }

        /// <summary>
        /// True when a single contour segment holds both end points within eps. The ends lying on
        /// two different segments do not count.
        /// </summary>
        public static bool IsLineOnContour(Line2D line, List<Line2D> contour, double eps = 1e-05) {
            return contour.Select(l => 
                (l.ClosestPointTo(line.StartPoint, true).Equals(line.StartPoint, eps), 
                 l.ClosestPointTo(line.EndPoint, true).Equals(line.EndPoint, eps)))
            .ToList().Any(value => value.Item1 && value.Item2);
        }

        /// <summary>
        /// First lies within second when both of its ends are on the bounded second line.
        /// </summary>
        public static bool IsLineInLine(Line2D first, Line2D second, double epsilon = 1e-5) {
            return PointOnLine(second, first.StartPoint, epsilon) && PointOnLine(second, first.EndPoint, epsilon);
        }

        public static bool IsLineInLine(Line3D first, Line3D second) {
            return PointOnLine(second, first.StartPoint) && PointOnLine(second, first.EndPoint);
        }

        /// <summary>
        /// Lazy running total: [1,2,3] yields 1,3,6, recomputed on each enumeration.
        /// </summary>
        public static IEnumerable<float> CumulativeSum(this IEnumerable<float> numbers) {
            var summedNumber = 0.0f;
            foreach (var number in numbers) {
                summedNumber = summedNumber + number;
                yield return summedNumber;
            }
        }

        public static IEnumerable<double> CumulativeSum(IEnumerable<double> numbers) {
            var summedNumber = 0.0;
            foreach (var number in numbers) {
                summedNumber = summedNumber + number;
                yield return summedNumber;
            }
        }

        public static IEnumerable<int> CumulativeSum(this IEnumerable<int> enumer) {
            var sum = 0;
            foreach (var item in enumer) {
                sum += item;
                yield return sum;
            }
        }

        /// <summary>
        /// Offsets each segment sideways by moveWidth and joins shared vertices with miter points.
        /// Open and closed inputs both work, because vertices that are not shared keep a plain
        /// perpendicular offset.
        /// </summary>
        public static List<Line2D> LinearOffset(List<Line2D> lines, bool left, double moveWidth) {
            var offset = moveWidth;
            // Sign applied to the miter vector so that it follows the same side as the plain
            // offsets.
            var face = left ? 1 : -1;

            // Returns the left normal (-y,x) for !left and its negation for left. SegmentOffset
            // then scales by -offset, so the net move is to the left of the direction when left is
            // true: direction (1,0) moves by (0,offset).
            Vector2D getLinearOffset(Vector2D segment) {
                if (!left) {
                    return new Vector2D(-segment.Y, segment.X);
                }
                else {
                    return new Vector2D(-segment.Y, segment.X) * -1.0; // left side
                }
            }
            // Moves the start and end by separate vectors, so each end can take its own miter.
            Line2D MoveSegment(Line2D s, Vector2D startDirection, Vector2D endDirection) {
                var moved_begin = s.StartPoint + startDirection;
                var moved_end = s.EndPoint + endDirection;
                return new Line2D(moved_begin, moved_end);
            }

            // The miter vector at the shared vertex Mid, built from the bisector of the unit
            // vectors pointing back to the previous start and on to the next end.
            Vector2D getMiterOffset(Line2D perviousSegment, Line2D nextSegment) {
                Point2D Begin = perviousSegment.StartPoint;
                Point2D Mid = perviousSegment.EndPoint;
                Point2D End = nextSegment.EndPoint;
                var v1 = Mid.VectorTo(Begin).Normalize();
                var v2 = Mid.VectorTo(End).Normalize();
                // |v1+v2| = 2cos(θ/2) and cross(v2,v1) = sin θ, so the length is offset/sin(θ/2).
                // Example for left, offset 1, (0,0)-(10,0) then (10,0)-(10,10): v1=(-1,0),
                // v2=(0,1), cross 1, vector (-1,1), giving the corner (9,1) where y=1 meets x=9.
                Vector2D vector = offset / v2.CrossProduct(v1) * (v1 + v2);
                return new Vector2D(vector.X, vector.Y).ScaleBy(face);
            }

            Vector2D getLineOffset(Line2D l) => getLinearOffset(l.Direction);

            // Normalises each normal and scales it by -offset, so every plain offset has length
            // moveWidth.
            List<Vector2D> SegmentOffset(List<Vector2D> segmetns) => segmetns.Select(vector => 
                vector.Normalize().ScaleBy(-1 * offset)).ToList();


            List<Vector2D> linearOffsets = SegmentOffset(lines.Select(getLineOffset).ToList());

            bool isSamePoint(Point2D p1, Point2D p2) => p1.Equals(p2, 1e-5);

            // Uses the plain offset v2 when the two offsets point the same way (a straight
            // continuation, where the miter's sine would be 0 and divide by zero) or when the
            // segments do not share a vertex within 1e-5.
            Vector2D getCalculatedOffset(Vector2D v1, Vector2D v2, Line2D perviousSegment, Line2D nextSegment) {
                bool isCollinear(Vector2D first, Vector2D second) => first.IsParallelTo(second, 1e-5) && first.DotProduct(second) > 0;
                if (isCollinear(v1, v2) || !isSamePoint(perviousSegment.EndPoint, nextSegment.StartPoint)) {
                    return v2;
                }
                else {
                    return getMiterOffset(perviousSegment, nextSegment);
                }
            }

            var newSegments = new List<Line2D>(lines.Count);

            // Indices wrap, so the first and last segments are treated as neighbours. The end of
            // segment i and the start of segment i+1 both call getMiterOffset with the same pair,
            // so a shared vertex moves to one point from both sides.
            for (var i = 0; i < lines.Count; i++) {
                var perviousIndex = i == 0 ? lines.Count - 1 : i - 1;
                var nextIndex = (i + 1) % lines.Count;
                var perviousLinearOffset = linearOffsets[perviousIndex];
                var nextLinearOffset = linearOffsets[i];
                var startOffset = getCalculatedOffset(perviousLinearOffset, nextLinearOffset, lines[perviousIndex], lines[i]);
                var endOffset = getCalculatedOffset(linearOffsets[nextIndex], nextLinearOffset, lines[i], lines[nextIndex]);
                newSegments.Add(MoveSegment(lines[i], startOffset, endOffset));
            }

            return newSegments;
        }

        /// <summary>
        /// For each cut line, splits it where other lines touch it and drops the pieces already
        /// lying on another line, returning the surviving pieces of all cut lines.
        /// </summary>
        public static List<Line2D> SpitLines(List<Line2D> cutLines, List<Line2D> otherLines) {
            // A piece counts as covered when both of its ends lie on one bounded other line.
            bool lineInBaseLines(Line2D line) {
                foreach (var baseLine in otherLines) {
                    if (Utils.PointOnLine(baseLine, line.StartPoint) && Utils.PointOnLine(baseLine, line.EndPoint)) {
                        return true;
                    }
                }
                return false;
            }

            // Splits one segment at the points where other lines touch or overlap it.
            List<Line2D> ropeSegments(Line2D segment) {
                var result = new List<Line2D>(); // save the lines of the segment that do not lie on existing lines

                // Keeps the other lines that have an end point on the segment, touch it away from
                // its own ends, or lie entirely on it. Lines meeting it only at its end points are
                // left out.
                var AllExtraLines = otherLines
                    .Where(s => Utils.PointOnLine(segment, s.StartPoint) || 
                    Utils.PointOnLine(segment, s.EndPoint))
                    .Where(s => (!Utils.IsPointOnLineEdge(segment, s.StartPoint) && 
                    !Utils.IsPointOnLineEdge(segment, s.EndPoint))
                    || (Utils.PointOnLine(segment, s.StartPoint) && 
                    Utils.PointOnLine(segment, s.EndPoint))).Select(s => {
                        // A line lying wholly on the segment keeps both of its ends as split
                        // points.
                        if (Utils.PointOnLine(segment, s.StartPoint) && Utils.PointOnLine(segment, s.EndPoint)) {
                            return s;
                        }

                        // Otherwise the touching end point becomes a split point, paired with the
                        // segment's end point, so both new points lie on the segment.
                        var point = Utils.PointOnLine(segment, s.StartPoint) ? 
                            s.StartPoint : s.EndPoint;

                        var sDir = s.Direction;
                        var lineDir = segment.Direction;
                        var mul = sDir.DotProduct(lineDir);

                        var endPoint = mul > 0 ? segment.EndPoint : segment.EndPoint;

                        var newLine = new Line2D(point, endPoint);
                        return newLine;
                    }).ToList();

                if (AllExtraLines.Count > 0) {
                    var resultInside = new List<Line2D>();
                    // Each split point gets its distance from the segment start as a fraction of
                    // the length, 0 at the start and 1 at the end; exact end points are filtered
                    // out here and added back once below.
                    var points = AllExtraLines
                        .SelectMany(l => new Point2D[] { l.StartPoint, l.EndPoint })
                        .Where(p => !p.Equals(segment.StartPoint) && !p.Equals(segment.EndPoint))
                        .Select(p => (p, segment.StartPoint.DistanceTo(p) / segment.Length)).ToList();

                    points.Add((segment.StartPoint, 0));
                    points.Add((segment.EndPoint, 1));

                    // Sorted by that fraction and de-duplicated by exact equality; consecutive
                    // points then become the pieces.
                    var pointsArr = points.OrderBy(p => p.Item2)
                        .Select(p => p.Item1).Distinct().ToArray();
                    for (var i = 0; i < pointsArr.Count() - 1; i++) {
                        resultInside.Add(new Line2D(pointsArr[i], pointsArr[i + 1]));
                    }
                    // Pieces covered by any other line are dropped.
                    result.AddRange(resultInside.Where(s => !lineInBaseLines(s)));
                }
                else {
                    // With no touching lines the segment is kept whole, without the coverage test.
                    result.Add(segment);
                }
                return result;
            }

            var ropedLines = cutLines.SelectMany(w => ropeSegments(w)).ToList();

            return ropedLines;
        }

        /// <summary>
        /// Rounds e to a multiple of v, going down only when the excess over the lower multiple is
        /// below eps·v, and up otherwise. Example, v=0.5 and eps=0.1: 10.02 becomes 10.0 (excess
        /// 0.02 &lt; 0.05) and 10.3 becomes 10.5. The result is then rounded to `rounding`
        /// decimals.
        /// </summary>
        public static  double MyRound(double e, double v, double _eps, int rounding)
        {
            double eps;
            // An eps below ZERO_LIMIT_UNI in magnitude is replaced by it, so an exact multiple
            // still rounds down to itself.
            if (Math.Abs(_eps) < Utils.ZERO_LIMIT_UNI)
                eps = Utils.ZERO_LIMIT_UNI;
            else
                eps = _eps;
            double floor = Math.Floor(e / v);
            return Math.Round(e - floor * v < eps * v ? floor * v : (floor + 1.0) * v, rounding);
        }


        /// <summary>
        /// Area, centroid and second moment of a T-section made of a flange (_bf × _tf) and a web
        /// (_hw × _tw); returns the smaller of the two section moduli I/c, one for each extreme
        /// fibre.
        /// </summary>
        public static double TeeSectionWelMin(double _bf, double _tf, double _hw, double _tw)
        {
            try
            {
                // Each dimension becomes positive and at least ZERO_LIMIT_UNI, so the divisions
                // below never divide by zero.
                double n_bf = PositiveNotZero(_bf);
                double n_tf = PositiveNotZero(_tf);
                double n_hw = PositiveNotZero(_hw);
                double n_tw = PositiveNotZero(_tw);
                double A = n_bf * n_tf + n_hw * n_tw;
                // Centroid depth measured from the outer face of the flange. Example: bf=100,
                // tf=10, hw=90, tw=10 give A=1900 and Y = 5 + 0.5·900·100/1900 ≈ 28.68.
                double Y = 0.5 * n_tf + 0.5 * (n_hw * n_tw) * (n_hw + n_tf) / A;
                // Parallel-axis theorem: the own moment of each rectangle plus its area times the
                // squared distance from its centre to Y.
                double I = n_bf * n_tf * n_tf * n_tf / 12.0 + n_bf * n_tf * (Y - 0.5 * n_tf) * (Y - 0.5 * n_tf) +
                       n_tw * n_hw * n_hw * n_hw / 12.0 + n_hw * n_tw * (0.5 * n_hw + n_tf - Y) * (0.5 * n_hw + n_tf - Y);
                double w1_min = I / (n_hw + n_tf - Y);
                double w2_min = I / Y;
                return Math.Min(w1_min, w2_min);
            }
            catch (Exception)
            {
                // Any exception yields ZERO_LIMIT_UNI instead of propagating.
                return Utils.ZERO_LIMIT_UNI;
            }
        }

        /// <summary>
        /// Takes the magnitude and raises anything below ZERO_LIMIT_UNI to it: -3 becomes 3 and 0
        /// becomes 1e-8.
        /// </summary>
        public static double PositiveNotZero(double value)
        {
            double val = value;
            if (val < 0) val = Math.Abs(value);
            if (val < Utils.ZERO_LIMIT_UNI) val = Utils.ZERO_LIMIT_UNI;
            return val;
        }

        /// <summary>
        /// Pushes values in (-1e-8, 1e-8) to ±1e-8 while keeping the sign: -1e-12 becomes -1e-8, 0
        /// becomes +1e-8, and 5 stays 5.
        /// </summary>
        public static double NotZero(double value)
        {
            double val = value;
            if (val > Utils.ZERO_LIMIT_UNI * (-1.0) && val < 0.0) val = Utils.ZERO_LIMIT_UNI * (-1.0);
            if (val < Utils.ZERO_LIMIT_UNI && val >= 0.0) val = Utils.ZERO_LIMIT_UNI;
            return val;
        }

        /// <summary>
        /// Inclusive, unlike the strict Equals extension: a difference of exactly ZERO_LIMIT_UNI
        /// counts as equal.
        /// </summary>
        public static  bool isEqual(double var1, double var2)
        {
            return Math.Abs(var1 - var2) <= Utils.ZERO_LIMIT_UNI;
        }

        /// <summary>
        /// Segment intersection from the parametric forms p0 + t·s1 and p2 + s·s2, true when both
        /// parameters lie in [0,1].
        /// </summary>
        public static bool GetLineIntersection(double p0_x, double p0_y,
                                            double p1_x, double p1_y,
                                            double p2_x, double p2_y,
                                            double p3_x, double p3_y,
                                            out double i_x, out double i_y)
        {

            double s1_x, s1_y, s2_x, s2_y;
            s1_x = p1_x - p0_x;
            s1_y = p1_y - p0_y;
            s2_x = p3_x - p2_x;
            s2_y = p3_y - p2_y;


            double s, t;
            // Both parameters share one denominator, the cross product of s1 and s2. For parallel
            // segments it is 0, so s and t become ±Infinity or NaN, which fail the range test
            // below.
            s = (-s1_y * (p0_x - p2_x) + s1_x * (p0_y - p2_y)) / (-s2_x * s1_y + s1_x * s2_y);
            t = (s2_x * (p0_y - p2_y) - s2_y * (p0_x - p2_x)) / (-s2_x * s1_y + s1_x * s2_y);

            // The ranges are inclusive, so touching end points count. Example: (0,0)-(2,2) and
            // (0,2)-(2,0) give denominator -8, s = t = 0.5, and the point (1,1).
            if (s >= 0.0 && s <= 1.0 && t >= 0.0 && t <= 1.0)
            {
                // Collision detected
                i_x = p0_x + (t * s1_x);
                i_y = p0_y + (t * s1_y);
                return true;
            }
            // With no intersection the outputs are set to (0,0).
            i_x = 0.0;
            i_y = 0.0;
            return false; // No collision
        }

        public static bool GetLineIntersection3D(Point3D line1Point1, Point3D line1Point2, 
            Point3D line2Point1, Point3D line2Point2, out Point3D resultSegmentPoint1, 
            out Point3D resultSegmentPoint2)
        {
            double segmentMinPointDifference = Utils.ZERO_LIMIT_UNI;

            // Outputs default to the origin for every early false return.
            resultSegmentPoint1 = default(Point3D);
            resultSegmentPoint2 = default(Point3D);

            var P1 = line1Point1 - line2Point1;
            var P2 = line2Point2 - line2Point1;

            // A second segment shorter than the tolerance is rejected.
            if (P2.Length < segmentMinPointDifference )
                return false; 

            var P3 = line1Point2 - line1Point1;

            // A first segment shorter than the tolerance is rejected as well.
            if (P3.Length < segmentMinPointDifference)
                return false;

            var d1343 = P1.X * P2.X + P1.Y * P2.Y + P1.Z * P2.Z;
            var d4321 = P2.X * P3.X + P2.Y * P3.Y + P2.Z * P3.Z;
            var d1321 = P1.X * P3.X + P1.Y * P3.Y + P1.Z * P3.Z;
            var d4343 = P2.X * P2.X + P2.Y * P2.Y + P2.Z * P2.Z;
            var d2121 = P3.X * P3.X + P3.Y * P3.Y + P3.Z * P3.Z;

            // Zero when the lines are parallel, where the closest points are not unique.
            var denom = d2121 * d4343 - d4321 * d4321;

            if (Math.Abs(denom) < segmentMinPointDifference)
                return false;

            var numer = d1343 * d4321 - d1321 * d4343;

            if (Math.Abs(d4343) < segmentMinPointDifference)
                return false;

            var mua = numer / denom;
            var mub = (d1343 + d4321 * mua) / d4343;

            bool isFound = false;

            if (mua >= 0.0 && mua <= 1.0 && mub >= 0.0 && mub <= 1.0)
            {
                resultSegmentPoint1 = new Point3D(line1Point1.X + mua * P3.X, line1Point1.Y + mua * P3.Y, line1Point1.Z + mua * P3.Z); 

                resultSegmentPoint2 = new Point3D(line2Point1.X + mub * P2.X, line2Point1.Y + mub * P2.Y, line2Point1.Z + mub * P2.Z);

                // When the closest points lie within the segments but are further apart than the
                // tolerance, the lines are skew: false is returned while both outputs still hold
                // the closest points.
                if ((resultSegmentPoint2 - resultSegmentPoint1).Length > segmentMinPointDifference)
                    return isFound;

                isFound = true;
            }

            return isFound;
        }

        /// <summary>
        /// Same segment regardless of direction: the ends match directly or crosswise within eps.
        /// </summary>
        [Obsolete]
        public static bool LinesEqual(Line2D line1, Line2D line2, double eps)
        {
            bool eq1 = line1.StartPoint.Equals(line2.StartPoint, eps) && line1.EndPoint.Equals(line2.EndPoint, eps);
            if (eq1)
                return eq1;

            bool eq2 = line1.EndPoint.Equals(line2.StartPoint, eps) && line1.StartPoint.Equals(line2.EndPoint, eps);
            return eq2;
        }

        /// <summary>
        /// With directed false any orientation matches; with directed true only start-to-start and
        /// end-to-end count.
        /// </summary>
        public static bool Equals(this Line2D line, Line2D other, bool directed, double eps)
        {
            if (!directed)
                return LinesEqual(line, other, eps);

            return line.StartPoint.Equals(other.StartPoint, eps) && line.EndPoint.Equals(other.EndPoint, eps);
        }

        /// <summary>
        /// Offsets each point loop's polygon by `offset`, merges them and applies -offset to the
        /// merged polygon, returning its outline.
        /// </summary>
        public static Contour MergeToPolygon(List<List<Point2D>> contours, double tol, double offset = Utils.Offset_Tolerance)
        {
            // Null is rejected before any work.
            if (contours == null) throw new ArgumentNullException("contours");

            var polygons = contours.Select(o => new Polygon(new Contour(o)).OffsetWith(offset)).ToList();

            Polygon merged = null;
            Polygon result = null;
            try
            {
                // Any exception from merging into one polygon falls back to MergeAll and keeps its
                // first polygon.
                merged = Polygon.MergeAllinOne(polygons, tol);
            }
            catch (Exception)
            {
                merged = Polygon.MergeAll(polygons).First();
            }
            try
            {
                // If the reverse offset throws, the merged polygon is used without it.
                result = merged.OffsetWith(-offset);
            }
            catch (Exception)
            {
                result = merged;
            }
           
            return result.Contour;
        }

        /// <summary>
        /// Same pipeline for contours, but it returns every merged outline, which the fallback path
        /// may produce several of.
        /// </summary>
        public static List<Contour> MergeToPolygon(List<Contour> contours, double tol, double offset = Utils.Offset_Tolerance)
        {
            if (contours == null) throw new ArgumentNullException("contours");

            var polygons = contours.Select(o => new Polygon(o).OffsetWith(offset)).ToList();

            List<Polygon> merged = null;
            List<Polygon> result = null;
            try
            {
                 merged = new List<Polygon> (){ Polygon.MergeAllinOne(polygons, tol) };
            }
            catch (Exception)
            {
                merged = Polygon.MergeAll(polygons);
            }
            try
            {
                result = merged.Select(o => o.OffsetWith(-offset)).ToList();
            }
            catch (Exception)
            {
                result = merged;
            }

            return result.Select(o => o.Contour).ToList();
        }

        /// <summary>
        /// True when the point is at an end within epsilon, or when it lies on the line while its
        /// unbounded projection equals the bounded one, i.e. the projection falls within the
        /// segment. The default tolerance is 0.001, looser than the 1e-5 used elsewhere.
        /// </summary>
        public static bool IsPointProjectedOnLine(Line2D line, Point2D point, double epsilon = 0.001)
        {
            var isPointInLine = IsPointOnLineEdge(line, point, epsilon);
            var projectedPoint = line.ClosestPointTo(point, false);
            var closestProjectedPoint = line.ClosestPointTo(point, true);
            var distanceToProjectedPoint = projectedPoint.DistanceTo(closestProjectedPoint);
            var distanceToPoint = point.DistanceTo(projectedPoint);
            var isProjectionInLine = Equals(distanceToProjectedPoint, 0.0, epsilon) &&
                                     Equals(distanceToPoint, 0.0, epsilon);
            return isPointInLine || isProjectionInLine;
        }

        /// <summary>
        /// True when the point is within maxDistance of the infinite line and its foot lies on the
        /// segment, with epsilon of slack. Example on (0,0)-(10,0) with maxDistance 4: (5,3)
        /// passes; (12,1) fails, since its foot is 12 from the start.
        /// </summary>
        public static bool IsPointProjectedinsideLine(Line2D line, Point2D point, double maxDistance, double epsilon = 0.001)
        {
            var projectedPoint = line.ClosestPointTo(point, false);
            var distanc1 = projectedPoint.DistanceTo(line.StartPoint);
            var distanc2 = projectedPoint.DistanceTo(line.EndPoint);
            var distanceToPoint = projectedPoint.DistanceTo(point);
            var lineLengthEps = line.Length + epsilon;
            return distanceToPoint <= maxDistance && distanc1 <= lineLengthEps && distanc2 <= lineLengthEps;
        }


        /// <summary>
        /// Builds a frame whose X axis follows the longest convex-hull edge, shifts its origin to
        /// the minimum X and Y of the contour in that frame, and returns the frame with the
        /// contour's points expressed in it.
        /// </summary>
        public static (CoordinateSystem CoordinateSystem, Contour InnerBoundingBox) BBoxOfContour(Contour initContour)
        {
            var _3dPoints = initContour.Points.Select(o => o.ToPoint3D()).ToList();
            var hull = Polygon2D.GetConvexHullFromPoints(initContour.Points.ToList(), true);
            // Hull edges sorted by length, longest first.
            var orderedEdges = hull.Edges.OrderBy(o => o.Length).Reverse().ToList();

            var axisXold = Vector2D.XAxis;

            var orderCandidates = orderedEdges.Select(line => (line, angle: axisXold.AngleTo(line.Direction))).ToList();
            // Only the first candidate, the longest edge, is used; the angle to the global X axis
            // is computed but plays no part in the choice.
            var orient = orderCandidates[0];

            var new_zeroPoint = new Point3D(orient.line.StartPoint.X, orient.line.StartPoint.Y, 0);
            var new_X = new Vector3D(orient.line.Direction.X, orient.line.Direction.Y, 0.0).Normalize();
            // Z × X gives a right-handed Y in the XY plane.
            var new_Y = UnitVector3D.ZAxis.CrossProduct(new_X);
            var coordinateSystem = new CoordinateSystem(new_zeroPoint, new_X, new_Y, UnitVector3D.ZAxis);
            // The inverse maps global points into the edge-aligned frame, where the extents are
            // read.
            var invTr = coordinateSystem.Invert();
            var horContour = _3dPoints.Select(o => invTr.Transform(o)).ToList();
            var minX = horContour.Min(o => o.X);
            var maxX = horContour.Max(o => o.X);
            var minY = horContour.Min(o => o.Y);
            var maxY = horContour.Max(o => o.Y);

            // The local offset (minX, minY) is expressed in global axes and added to the origin,
            // so in the final frame every point has X ≥ 0 and Y ≥ 0.
            var offset = new Vector3D(minX, minY, 0);
            var offsetGlobal = coordinateSystem.Transform(offset);
            var coord = new CoordinateSystem(new_zeroPoint + offsetGlobal, new_X, new_Y, UnitVector3D.ZAxis);
            var invTrCor = coord.Invert();
            // Example: with the longest edge along global X starting at (2,1) and the lowest point
            // at Y=1, the point (5,4) maps to (5-minX, 3).
            var newHorPoints = _3dPoints.Select(o => invTrCor.Transform(o)).Select(o => new Point2D(o.X, o.Y)).ToList();
            return (coord, new Contour(newHorPoints));
        }

        /// <summary>
        /// Shoelace-type sums over the closed vertex list: signed area, the second moment ∫x² dA in
        /// sx, ∫y² dA in sy, and the product moment ∫xy dA in ixy, all about the origin.
        /// Counter-clockwise order gives positive values, clockwise flips every sign.
        /// </summary>
        public static (double Area, double Sx, double Sy, double Ixy) CalcaulateGeomCharac(List<Point2D> contour)
        {
            double area = 0.0;
            double sx = 0.0;
            double sy = 0.0;
            double ixy = 0.0;
            for (var i = 0; i < contour.Count; i++)
            {
                var pi = contour[i];
                var pi_1 = (i == contour.Count - 1) ? contour[0] : contour[i + 1];
                // Twice the signed area of the triangle formed by the origin and this edge; every
                // integral is weighted by it.
                var dif = pi.X * pi_1.Y - pi_1.X * pi.Y;
                area += dif;
                sx += dif * (pi_1.X * pi_1.X + pi_1.X * pi.X + pi.X * pi.X);
                ixy += dif * (2 * pi_1.X * pi_1.Y + pi_1.X * pi.Y + pi_1.Y * pi.X + 2 * pi.X * pi.Y);
                sy += dif * (pi_1.Y * pi_1.Y + pi_1.Y * pi.Y + pi.Y * pi.Y);
            }
            // Unit square (0,0),(1,0),(1,1),(0,1): the cross terms sum to 2, giving area 1, and
            // the x² terms sum to 4, giving sx = 4/12 = 1/3.
            area = area / 2;
            sx = sx / 12;
            sy = sy / 12;
            ixy = ixy / 24;

            return (area, sx, sy, ixy);
        }

        /// <summary>
        /// All four characteristics must agree within relative tolerance eps, each measured against
        /// the first tuple's value.
        /// </summary>
        public static bool CompareGeomCharac((double Area, double Sx, double Sy, double Ixy) first,
            (double Area, double Sx, double Sy, double Ixy) second, double eps)
        {
            return GetPercentDifference(first.Area, second.Area) <= eps &&
                GetPercentDifference(first.Sx, second.Sx) <= eps &&
                GetPercentDifference(first.Sy, second.Sy) <= eps &&
                GetPercentDifference(first.Ixy, second.Ixy) <= eps;
        }

        /// <summary>
        /// Moves the end of axis that closestPoint matches: if it is the start (within eps), the
        /// start is replaced; otherwise the end is replaced.
        /// </summary>
        public static Line2D GetNewLine(Line2D axis, Point2D closestPoint, Point2D newClosestPoint, double eps)
        {
            if (closestPoint.Equals(axis.StartPoint, eps))
            {
                return new Line2D(newClosestPoint, axis.EndPoint);
            }
            else
            {
                return new Line2D(axis.StartPoint, newClosestPoint);
            }
        }

        /// <summary>
        /// Returns the tested end point with the smaller summed distance to both base ends; ties
        /// return the start.
        /// </summary>
        public static Point2D GetClosestPointToLine(Line2D baseLine, Line2D testedLine)
        {
            var lengthStartStart = (testedLine.StartPoint - baseLine.StartPoint).Length +
                (testedLine.StartPoint - baseLine.EndPoint).Length;
            var lengthEndEnd = (testedLine.EndPoint - baseLine.StartPoint).Length +
               (testedLine.EndPoint - baseLine.EndPoint).Length;
            if (lengthStartStart <= lengthEndEnd)
            {
                return testedLine.StartPoint;
            }
            else
            {
                return testedLine.EndPoint;
            }
        }

        /// <summary>
        /// Pairs the ends in the orientation chosen by which tested end is nearer the base start,
        /// then adds up both gaps. Example: base (0,0)-(10,0) and test (10,1)-(0,1): s2e=1 beats
        /// s2s≈10.05, so the result is 1+1 = 2.
        /// </summary>
        public static double GetMinEndDistances(Line2D baseLine, Line2D testLine)
        {
            var s2s = baseLine.StartPoint.DistanceTo(testLine.StartPoint);
            var s2e = baseLine.StartPoint.DistanceTo(testLine.EndPoint);
            if (s2s <= s2e)
            {
                return s2s + baseLine.EndPoint.DistanceTo(testLine.EndPoint);
            }
            else
            {
                return s2e + baseLine.EndPoint.DistanceTo(testLine.StartPoint);
            }
        }

        /// <summary>
        /// True when either end of the line is inside any hole or the line intersects any hole's
        /// boundary; null or empty holes give false.
        /// </summary>
        public static bool IsLineInsideContourOrIntersect(List<Contour> holes, Line2D top)
        {
            bool isOnLoop = false;
            if (holes != null && holes.Count > 0)
            {
                var onLoops = holes.Select(hole => (hole,
                                         hole.IsPointInside(top.StartPoint) || hole.IsPointInside(top.EndPoint),
                                         hole.IntersectionsWith(top)))
                              .Where(o => o.Item2 || (o.Item3 != null && o.Item3.Count > 0))
                              .ToList();
                isOnLoop = onLoops != null && onLoops.Count > 0;
            }
            return isOnLoop;
        }

        /// <summary>
        /// Returns the line's start, the cut points projected onto the line and sorted by distance
        /// from the start, and the line's end, with near-duplicates removed. A cut point at the
        /// start merges into the start; one at the end is kept and the appended end is dropped.
        /// </summary>
        public static List<Point2D> OrderPointAlongLine(Line2D top, List<Point2D> cutTop, double eps)
        {
            var result = new List<Point2D>(cutTop.Count + 2); // without duplicates
            result.Add(top.StartPoint);
            result.AddRange(OrderPointAlongLineAndProject(top, cutTop, eps));
            result.Add(top.EndPoint);
            return RemoveDoubled(result, eps);
        }

        /// <summary>
        /// Clamps each point onto the segment, then sorts and de-duplicates. An empty list throws,
        /// because RemoveDoubled reads list[0].
        /// </summary>
        public static List<Point2D> OrderPointAlongLineAndProject(Line2D top, List<Point2D> cutTop, double eps)
        {
            var projCut = cutTop.Select(o => top.ClosestPointTo(o, true)).ToList();
            projCut = OrderPointAlongLineWithoutEnd(top, projCut, eps);
            return RemoveDoubled(projCut, eps);
        }

        /// <summary>
        /// Sorts by plain distance from the start point without projecting; the points are assumed
        /// to lie on the start's forward side.
        /// </summary>
        public static List<Point2D> OrderPointAlongLineWithoutEnd(Line2D top, List<Point2D> cutTop, double eps)
        {
            return RemoveDoubled(cutTop.Select(o => ((o - top.StartPoint).Length, o)).OrderBy(o => o.Item1).Select(o => o.o).ToList(), eps);
        }

        /// <summary>
        /// Keeps the first of each group of points within eps, comparing each point against every
        /// kept point, O(n²); order is preserved. The list must not be empty.
        /// </summary>
        public static List<Point2D> RemoveDoubled(List<Point2D> list, double eps)
        {
            var result = new List<Point2D>(list.Count);
            result.Add(list[0]);
            for (var i = 1; i < list.Count; i++)
            {
                bool isAdd = true;
                for (var j = 0; j < result.Count; j++)
                {
                    if (list[i].Equals(result[j], eps))
                    {
                        isAdd = false;
                        break;
                    }
                }
                if (isAdd)
                {
                    result.Add(list[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// Drops points within eps of either end of top.
        /// </summary>
        public static List<Point2D> RemoveLinePoints(Line2D top, List<Point2D> cutTop, double eps)
        {
            var cut = cutTop.Where(o => !top.StartPoint.Equals(o, eps)).Where(o => !top.EndPoint.Equals(o, eps)).ToList();
            return cut;
        }


        /// <summary>
        /// Repeatedly takes the largest remaining contour by area and groups under it every
        /// remaining contour whose mass centre it contains. Each contour appears once, and a nested
        /// contour joins the first, largest container found.
        /// </summary>
        public static List<(Contour loop, List<Contour> insideLoops)> SortedContours(List<Contour> externalLoops)
        {
            var result = new List<(Contour loop, List<Contour> insideLoops)>();
            var sortedContours = externalLoops.OrderByDescending(o => o.Area()).ToList();
            while (sortedContours.Count > 0)
            {
                var max = sortedContours[0];
                sortedContours.Remove(max);
                var insideContours = new List<Contour>();
                foreach (var other in sortedContours)
                {
                    if (max.IsPointInside(other.GeomMassCenter()))
                    {
                        insideContours.Add(other);
                    }
                }
                // Grouped contours leave the pool, so they never become containers themselves.
                insideContours.ForEach(o => sortedContours.Remove(o));
                result.Add((max, insideContours));
            }
            return result;
        }

        /// <summary>
        /// Tests only the vertex average of testContour, so a contour partly outside can still
        /// pass; an empty list gives a NaN point.
        /// </summary>
        public static bool IsContourInsideContour(Polygon2D contour, List<Point2D> testContour)
        {
            var sumx = testContour.Sum(p => p.X);
            var sumy = testContour.Sum(p => p.Y);
            var cnt = testContour.Count;
            return contour.EnclosesPoint(new Point2D(sumx / cnt, sumy / cnt));
        }

        /// <summary>
        /// Distance to the bounded segment, measured to the nearest end point beyond the segment's
        /// extent.
        /// </summary>
        public static double DistanceToLine(Line2D line, Point2D point)
        {
            var closestPoint = line.ClosestPointTo(point, true);
            var length = (closestPoint - point).Length;
            return length;

        }

        /// <summary>
        /// Applies each cutter in turn to the current line set. Lines a cutter marks are replaced
        /// by their pieces, and later cutters see the results of earlier ones.
        /// </summary>
        public static List<Line2D> SplitAndCutLines(List<Line2D> rawLines, List<Line2D> cutterLines,
            double eps, double angleDegreesEps)
        {
            var resLines = new List<Line2D>(rawLines);
            var angleEps = Angle.FromDegrees(angleDegreesEps);
            foreach (var cutterLine in cutterLines)
            {
                // Results are materialised from a copy before resLines is changed, so removal and
                // appending do not disturb the enumeration.
                var toCut = resLines.ToList().Select(curLine => CutOrSplitOrSwallow(cutterLine, curLine, angleEps, eps))
                    .Where(o => o.marked).ToList();
                if (toCut != null && toCut.Count > 0)
                {
                    // List.Remove removes only the first equal line; the replacement pieces are
                    // appended at the end.
                    toCut.ForEach(o => resLines.Remove(o.rawLine)); // remove raw
                                                                    // add split (after)
                    resLines.AddRange(toCut.SelectMany(o => o.Item3));
                }
            }
            return resLines;
        }

        /// <summary>
        /// Handles a raw line parallel to the cutter. A raw line inside the cutter is swallowed
        /// (marked, no pieces). Cutter ends lying on the raw line split it, and pieces lying on the
        /// cutter are dropped. Non-parallel pairs and pairs that merely touch end to end come back
        /// unmarked with null pieces.
        /// </summary>
        public static (bool marked, Line2D rawLine, List<Line2D> Item3) CutOrSplitOrSwallow(
            this Line2D cutter, Line2D rawLine, Angle angleEps, double eps)
        {
            if (rawLine.IsParallelTo(cutter, angleEps))
            {
                // if parallel - check to intersections
                if (IsLineInLine(rawLine, cutter, eps))
                {
                    // Marked with an empty list, so the caller removes the raw line and adds
                    // nothing.
                    return (true, rawLine, new List<Line2D>());
                }

                var startCut = cutter.StartPoint;
                var endCut = cutter.EndPoint;
                // Cutter ends are swapped when it points against the raw line, so startCut is the
                // end nearer the raw start along the shared direction.
                if (cutter.Direction.AngleTo(rawLine.Direction).Degrees > 90)
                {
                    startCut = cutter.EndPoint;
                    endCut = cutter.StartPoint;
                }
                // catch near intercestions
                var stratCutProject = rawLine.ClosestPointTo(startCut, true);
                var endCutProject = rawLine.ClosestPointTo(endCut, true);
                // A cutter end counts as on the raw line when it is within eps of the raw line's
                // bounded segment.
                var startCutIntersect = stratCutProject.DistanceTo(startCut) <= eps;
                var endCutIntersect = endCutProject.DistanceTo(endCut) <= eps;

                var toCut = new List<Point2D>(2);
                // Only the far cutter end touches and it sits on the raw start: the cutter lies
                // before the raw line, so there is nothing to cut.
                if (!startCutIntersect && endCutIntersect)
                {
                    if (rawLine.StartPoint.Equals(endCut, eps))
                    {
                        return (false, rawLine, null); // already is cutted
                    }
                }

                // Mirror case: the cutter starts exactly at the raw end and runs beyond it.
                if (startCutIntersect && !endCutIntersect)
                {
                    if (rawLine.EndPoint.Equals(startCut, eps))
                    {
                        return (false, rawLine, null); // already is cutted
                    }
                }

                if (startCutIntersect)
                {
                    toCut.Add(startCut);
                }
                if (endCutIntersect)
                {
                    toCut.Add(endCut);
                }
                // Neither cutter end is on the raw line. This guard also keeps an empty list away
                // from OrderPointAlongLine below.
                if (toCut.Count < 1)
                {
                    return (false, rawLine, null); // no cuts; marked = false
                }

                // split and cut
                toCut = OrderPointAlongLine(rawLine, toCut, eps);
                // Example: raw (0,0)-(10,0) and cutter (3,0)-(5,0) order to
                // (0,0),(3,0),(5,0),(10,0), giving three pieces. The middle piece's midpoint (4,0)
                // lies on the cutter and is dropped, leaving 0-3 and 5-10. A cutter (8,0)-(15,0)
                // leaves only 0-8.
                var split = new List<Line2D>();
                for (var i = 0; i < toCut.Count - 1; i++)
                {
                    split.Add(new Line2D(toCut[i], toCut[i + 1]));
                }
                // remove collinear
                split = split.Select(l => (l, LineCenter(l)))
                    .Where(l => !Equals(l.Item2.DistanceTo(cutter.ClosestPointTo(l.Item2, true)), 0.0, eps))
                    .Select(l => l.l)
                    .Select(l => rawLine.Direction.AngleTo(l.Direction).Degrees > 90 ? l.Reverse() : l)
                    .ToList();
                // Surviving pieces were re-oriented to the raw line's direction before being
                // returned.
                return (true, rawLine, split);
            }
            return (false, rawLine, null);
        }

        /// <summary>
        /// Same driver as SplitAndCutLines, but each cutter only splits lines that are not parallel
        /// to it.
        /// </summary>
        public static List<Line2D> SplitAndCutLinesByNotParallel(List<Line2D> rawLines, List<Line2D> cutterLines,
            double eps, double angleDegreesEps)
        {
            var resLines = new List<Line2D>(rawLines);
            var angleEps = Angle.FromDegrees(angleDegreesEps);
            foreach (var cutterLine in cutterLines)
            {
                var toCut = resLines.ToList().Select(curLine => CutOrSplitOrSwallowByNotParallel(cutterLine, curLine,
                                                                                angleEps, eps))
                    .Where(o => o.marked).ToList();
                if (toCut != null && toCut.Count > 0)
                {
                    toCut.ForEach(o => resLines.Remove(o.rawLine)); // remove raw
                                                                    // add split (after)
                    resLines.AddRange(toCut.SelectMany(o => o.Item3));
                }
            }
            return resLines;
        }

        /// <summary>
        /// Splits a raw line that is not parallel to the cutter where a cutter end lies on it, as
        /// at a T-junction; a crossing with no cutter end on the raw line causes no split.
        /// </summary>
        public static (bool marked, Line2D rawLine, List<Line2D> Item3) CutOrSplitOrSwallowByNotParallel(
            Line2D cutter, Line2D rawLine, Angle angleEps, double eps)
        {
            if (!rawLine.IsParallelTo(cutter, angleEps))
            {
                // if not parallel - check to intersections
                var startCut = cutter.StartPoint;
                var endCut = cutter.EndPoint;
                // Lines sharing an end point with the cutter are left alone.
                if (rawLine.StartPoint.Equals(startCut, eps) || rawLine.StartPoint.Equals(endCut, eps) ||
                    rawLine.EndPoint.Equals(startCut, eps) || rawLine.EndPoint.Equals(endCut, eps))
                {
                    return (false, rawLine, null);
                }
                // catch near intercestions
                var stratCutProject = rawLine.ClosestPointTo(startCut, true);
                var endCutProject = rawLine.ClosestPointTo(endCut, true);

                var startCutIntersect = stratCutProject.DistanceTo(startCut) <= eps;
                var endCutIntersect = endCutProject.DistanceTo(endCut) <= eps;

                var toCut = new List<Point2D>(2);
                if (startCutIntersect)
                {
                    toCut.Add(startCut);
                }
                if (endCutIntersect)
                {
                    toCut.Add(endCut);
                }

                if (toCut.Count < 1)
                {
                    return (false, rawLine, null); // no cuts; marked = false
                }

                // split and cut
                toCut = OrderPointAlongLine(rawLine, toCut, eps);
                // Example: raw (0,0)-(10,0) with cutter (4,0)-(4,5) splits at (4,0) into 0-4 and
                // 4-10.
                var split = new List<Line2D>();
                for (var i = 0; i < toCut.Count - 1; i++)
                {
                    split.Add(new Line2D(toCut[i], toCut[i + 1]));
                }
                // remove collinear
                split = split.Select(l => (l, p: LineCenter(l))).Where(l => !PointInLine(cutter, l.p, eps)).Select(l => l.l).ToList();
                return (true, rawLine, split);
            }
            return (false, rawLine, null);
        }

        /// <summary>
        /// Removes lines lying on contour lines, removes lines repeated in or contained by another
        /// line, and trims the parts of parallel lines that overlap a contour line.
        /// </summary>
        public static List<Line2D> FilterOutLines(List<Line2D> linesForFiltering, List<Line2D> contourLines,
            double eps, double angleDegreesEps)
        {
            var angleEps = Angle.FromDegrees(angleDegreesEps);
            var forDeletion = new List<Line2D>();

            // Sorted longest first, so in the de-duplication below a shorter line is compared
            // against a longer one that may contain it.
            var linesForAnalysis = linesForFiltering.OrderBy(o => o.Length).ToList();
            linesForAnalysis.Reverse(); // shortest lines last

            foreach (var line in contourLines)
            {
                // A line lying wholly within a contour line is scheduled for deletion.
                forDeletion.AddRange(linesForAnalysis.Where(o => IsLineInLine(o, line, eps)).ToList());
            }

            var result = linesForAnalysis.Where(o => !forDeletion.Contains(o)).ToList();
            ///////////////////////////////////////////////////////
            //// Deleting equals and containing in other lines ////
            //// after this analysing are not required          ////
            ///////////////////////////////////////////////////////
            forDeletion.Clear();
            // Equal or contained lines are removed.
            result = SwallowLinesByThemSelves(result, eps, angleDegreesEps);
            var newLines = new List<Line2D>();

            foreach (var line in contourLines)
            {
                // Only lines parallel to the contour line within the angle tolerance can overlap
                // it.
                var otherLongLiness = result.Where(l => line.IsParallelTo(l, angleEps)).ToList();
                foreach (var other in otherLongLiness.ToList())
                {
                    // The other line starts strictly inside the contour line and is replaced by
                    // the part beyond it. Example: contour (0,0)-(10,0) and other (8,0)-(15,0):
                    // the contour start is not inside the other line, so the result is
                    // (10,0)-(15,0).
                    if (PointInLine(line, other.StartPoint, eps))
                    {
                        forDeletion.Add(other);
                        if (PointInLine(other, line.StartPoint, eps))
                        {
                            newLines.Add(new Line2D(line.StartPoint, other.EndPoint));
                        }
                        else
                        {
                            newLines.Add(new Line2D(line.EndPoint, other.EndPoint));
                        }
                    }
                    else if (PointInLine(line, other.EndPoint, eps))
                    {
                        // Mirror case: the other line ends inside the contour line, so the
                        // replacement keeps the other line's start up to the contour end that lies
                        // inside it.
                        forDeletion.Add(other);
                        if (PointInLine(other, line.StartPoint, eps))
                        {
                            newLines.Add(new Line2D(other.StartPoint, line.StartPoint));
                        }
                        else
                        {
                            newLines.Add(new Line2D(other.StartPoint, line.EndPoint));
                        }
                    }
                }
            }

            // Trimmed lines are replaced by their remainders, which are appended at the end.
            result = result.Where(o => !forDeletion.Contains(o)).ToList();
            result.AddRange(newLines);
            return result;
        }

        /// <summary>
        /// Drops every line that EqualsOrContainedLines marks.
        /// </summary>
        public static List<Line2D> SwallowLinesByThemSelves(List<Line2D> lines, double eps, double angleDegreesEps)
        {
            var forDeletion = EqualsOrContainedLines(lines, eps, angleDegreesEps);
            var result = lines.Where(o => !forDeletion.Contains(o)).ToList();
            return result;
        }

        /// <summary>
        /// Marks each later line that is parallel to an earlier unmarked line and either equals it
        /// in any direction or lies within it. An earlier line contained in a later one is not
        /// marked, so the input order decides which copy survives.
        /// </summary>
        public static List<Line2D> EqualsOrContainedLines(List<Line2D> lines, double eps, double angleDegreesEps)
        {
            var angleEps = Angle.FromDegrees(angleDegreesEps);
            var forDeletion = new List<Line2D>();
            for (var i = 0; i < lines.Count - 1; i++)
            {
                var line = lines[i];
                if (!forDeletion.Contains(line))
                {
                    // Lines already marked are skipped both as the container and as a candidate,
                    // so a marked line never marks others.
                    var doubledLines = lines.Skip(i + 1).Where(tl => !forDeletion.Contains(tl))
                        .Where(tl => line.IsParallelTo(tl, angleEps)).ToList()
                        .Where(o => o.Equals(line, false, eps) || IsLineInLine(o, line, eps)).ToList();
                    forDeletion.AddRange(doubledLines);
                }
            }
            return forDeletion;
        }

        /// <summary>
        /// Finds contour lines parallel to testLine that contain it. If the first one runs the same
        /// way within the angle tolerance, testLine comes back reversed; otherwise it is returned
        /// unchanged. Example: test (2,0)-(4,0) on contour (0,0)-(10,0) becomes (4,0)-(2,0).
        /// </summary>
        public static Line2D CheckDirectionCW(Line2D testLine, List<Line2D> contourLines, double eps, double angleDegreesEps)
        {
            var angleEps = Angle.FromDegrees(angleDegreesEps);
            var si = contourLines.Where(o => o.IsParallelTo(testLine, angleEps)).ToList()
                .Where(o => IsLineInLine(testLine, o, eps)).ToList();
            if (si.Count > 0)
            {
                var baseLine = si[0];
                if (baseLine.Direction.AngleTo(testLine.Direction) <= angleEps)
                {
                    var newLine = new Line2D(testLine.EndPoint, testLine.StartPoint);
                    return newLine;
                }
            }
            return testLine;
        }
    }
}
