/*
 * Wraps a closed polygon given as vertices, or as unordered edges chained into a ring, and answers
 * geometric questions about it. Every constructor path ends in Contour(List<Point2D>), which
 * orders the vertices and builds the edge list and a MathNet Polygon2D from them. Containment
 * tests use that polygon plus an edge-distance check, intersection tests pair edges through
 * Utils.RealIntersection, and the bounding-rectangle and inside-point helpers build new contours
 * or points from Lines and Points. Points is the only member Json.NET writes, and it rebuilds the
 * rest through the JsonConstructor.
 */
using MathNet.Spatial.Euclidean;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Units;
using Polygon2D = MathNet.Spatial.Euclidean.Polygon2D;

namespace SpatialUtils
{
	public sealed class Contour : IDeepCopy<Contour>
	{
		/// <summary>
		/// Used only for EnclosesPoint; points lying on an edge are handled separately through
		/// Lines.
		/// </summary>
		[JsonIgnore]
		private readonly Polygon2D _polygon2D;
		public List<Point2D> Points { get; }
		/// <summary>
		/// Derived from Points at construction and not serialized.
		/// </summary>
		[JsonIgnore]
		public List<Line2D> Lines { get; }

		/// <summary>
		/// The copy passes through the normalising constructor again, so it keeps the same order
		/// because the points are already normalised.
		/// </summary>
		public Contour DeepCopy()
		{
			return new Contour(
				Points
				           .Select(o => new Point2D(o.X, o.Y))
				           .ToList());
		}

		public Polygon ToPolygon()
		{
			return new Polygon(new Contour(Points), null);
		}

		/// <summary>
		/// Leaves Points, Lines and the polygon null.
		/// </summary>
		public Contour() { }

		[JsonConstructor]
		public Contour(List<Point2D> points)
		{
			// Works on a copy so the caller's list is not reversed or rotated.
			var temp = points.ToList();

			if (!Utils.IsClockwise(points))
				temp.Reverse();

			// LINQ OrderBy is stable, so the second sort picks the smallest Y and breaks ties by
			// smallest X: among (2,0), (0,0) and (0,1) it picks (0,0).
			var minLengthPoint = temp
			                     .OrderBy(p => p.X)
			                     .OrderBy(p => p.Y)
			                     .First();
			var minLengthPointIndex = temp.IndexOf(minLengthPoint);

			// Rotates the ring so it starts at that point: [A,B,C] with index 1 becomes
			// Skip(1)+Take(1) = [B,C,A]. Two contours with the same vertices in any start or
			// direction then hold equal lists, which Equals relies on.
			var part1 = temp
			            .Take(minLengthPointIndex)
			            .ToList();

			Points = temp.Skip(minLengthPointIndex)
			             .Concat(part1)
			             .ToList();

			Lines = Utils.PointsToContour(Points);
			_polygon2D = new Polygon2D(Points);
		}
		public Contour(List<Line2D> lines) : this(ContourPointsFromLines(lines)) { }

		public bool IsInside(Contour contour)
		{
			return contour.Points.All(IsPointInside);
		}

		public List<List<double>> ConvertToList()
		{
			return Points.Select(o => new List<double> { o.X, o.Y }).ToList();
		}

		private static List<Point2D> ContourPointsFromLines(List<Line2D> lines)
		{
			// Works on a copy because matched lines are removed as the chain grows. An empty list
			// fails at the first index.
			var _lines = new List<Line2D>(lines);
			var neededLines = new List<Line2D>();
			var nextLine = _lines[0];

			// Runs once per input line; each pass records the current segment and then finds the
			// next one.
			for (var i = _lines.Count; i > 0; --i)
			{
				neededLines.Add(nextLine);
				_ = _lines.Remove(nextLine);

				var yep = true;

				// yep starts true so the last pass, with nothing left to search, does not throw;
				// on any other pass it is reset and only a match sets it back.
				foreach (var l in _lines)
				{
					yep = false;

					if (nextLine.EndPoint.Equals(l.StartPoint, 0.0001))
					{
						// The match is re-oriented so its start is the shared point, whichever end
						// of the stored line touched it. Example: (0,0)-(1,0) followed by stored
						// (1,1)-(1,0) becomes (1,0)-(1,1).
						nextLine = new Line2D(nextLine.EndPoint, l.EndPoint);
						_ = _lines.Remove(l);
						yep = true;

						break;
					}
					else if (nextLine.EndPoint.Equals(l.EndPoint, 0.0001))
					{
						nextLine = new Line2D(nextLine.EndPoint, l.StartPoint);
						_ = _lines.Remove(l);
						yep = true;

						break;
					}
				}

				if (!yep)
					throw new Exception("Cannot find continuing line...");
			}

			// The chain's start points are the vertices, for example (0,0), (1,0), (1,1) for a
			// triangle.
			return neededLines.Select(c => c.StartPoint).ToList();
		}

		public bool IsPointInside(Point2D point)
		{
			// Uses the default edge tolerance of 0.00001.
			return
				_polygon2D.EnclosesPoint(point) ||
				IsPointOnTheEdge(point);
		}

		public bool IsPointInside(Point2D point, double epsilon)
		{
			return
				_polygon2D.EnclosesPoint(point) ||
				IsPointOnTheEdge(point, epsilon);
		}

		public bool IsPointAtCorners(Point2D point)
		{
			// Exact equality, with no tolerance.
			return Points.Any(p => p.Equals(point));
		}

		public bool IsPointInsideNotOnEdges(Point2D point, double epsilon)
		{
			return
				_polygon2D.EnclosesPoint(point) &&
				!IsPointOnTheEdge(point, epsilon);
		}

		public Point2D GeomMassCenter()
		{
			return GeomMassCenter(Points);
		}
		/// <summary>
		/// Plain average of the vertices, not the area centroid; an empty list yields NaN from 0/0.
		/// </summary>
		public static Point2D GeomMassCenter(List<Point2D> Points)
		{
			return new Point2D(
				Points.Sum(p => p.X) / Points.Count(),
				Points.Sum(p => p.Y) / Points.Count()
			);
		}

		public double Area()
		{
			// Trapezoid form of the shoelace sum over consecutive vertex pairs; Math.Abs makes the
			// result independent of orientation.
			return
				Math.Abs(Points.Select((p, i) =>
				                                (Points.Next(i).X - p.X) *
				                                (Points.Next(i).Y + p.Y)).Sum() / 2.0);
		}

		public double Perimeter()
		{
			return Lines.Select(o => o.Length).Sum();
		}

		public bool IsConvex()
		{
			return Utils.IsConvex(Lines);
		}

		public bool IsQuadrate()
		{
			return Utils.IsQuadrate(Lines);
		}

		/// <summary>
		/// Only the other contour's vertices are tested against this one; otherwise any edge pair
		/// with a real intersection counts.
		/// </summary>
		public bool AreIntersect(Contour contour, double eps)
		{
			return
				contour.Points.Any(p => IsPointInside(p)) ||
				Lines.Any(l =>
				{
					return contour.Lines.Any(cont =>
					{
						var t = Utils.RealIntersection(l, cont, eps);
						if (t == null)
							return false;

						return true;
					});
				});
		}

		public bool AreIntersectWithoutTouching(Contour contour, double eps)
		{
			return Lines.Any(l =>
			{
				return contour.Lines.Any(cont =>
				                         {
					                         var t = Utils.RealIntersection(l, cont, eps);
					                         if (t == null)
						                         return false;

					                         // A crossing counts only if it lies, within eps, on
					                         // no vertex of either contour, so meeting at a corner
					                         // is ignored.
					                         return
						                         !Points.Any(p => p.Equals(t.Value, eps)) &&
						                         !contour.Points.Any(p => p.Equals(t.Value, eps));
				                         });
			});
		}

		public bool IsPointOnTheEdge(Point2D point, double epsilon = 0.00001)
		{
			return Lines.Any(line => Utils.PointOnLine(line, point, epsilon));
		}

		[JsonIgnore]
		public List<Line2D> LinesNotClockwise => Utils.ChangeBypass(Lines);

		public List<Point2D> IntersectionsWith(Line2D line)
		{
			// Distinct uses exact equality, so a line through a vertex reports the shared point of
			// its two edges once only if both computations agree exactly.
			return
				Lines
				    .Select(l => Utils.RealIntersection(line, l))
				    .Where(l => l != null)
				    .Select(p => p.Value)
				    .ToList()
				    .Distinct()
				    .ToList();
		}

		public List<(Angle, Point2D)> IntersectionsWithV2(Line2D line)
		{
			var lineDir = line.Direction;
			return
				Lines
				    .Select(l => (l, Utils.RealIntersection(line, l)))
				    .Where(l => l.Item2 != null)
				    .Select(p =>
				            {
					            var angle = p.Item1.Direction.AngleTo(lineDir);
					            // Folds the angle into 0..90 degrees regardless of direction: 150
					            // becomes |150-180| = 30.
					            if (angle.Degrees > 90)
						            angle = Angle.FromDegrees(Math.Abs(angle.Degrees - 180.0));

					            return (angle, p.Item2.Value);
				            })
				    .ToList()
				    .Distinct()
				    .ToList();
		}

		[JsonIgnore]
		public Contour ConvexHull => new Contour(Polygon2D.GetConvexHullFromPoints(Points, true).Vertices.ToList());

		public Contour GetBoundingRectangle()
		{
			var contour = ConvexHull;

			// The hull's longest side becomes one side of the rectangle.
			var longestSide = contour.Lines.OrderBy(line => line.Length).Last();

			// For each hull vertex off that side, LineTo with false measures to the infinite line;
			// the longest result gives the rectangle's height and the side to extend toward.
			var orthoLine =
				contour
				    .Points.Where(point => !Utils.PointOnLine(longestSide, point))
				    .Select(point => longestSide.LineTo(point, false))
				    .OrderBy(line => line.Length)
				    .Last();

			// Rebuilds the offset vector from the unit direction and the length.
			var normVectorForOrtho =
				orthoLine.Direction
				         .ScaleBy(orthoLine.Length);

			var firstPoint = longestSide.StartPoint + normVectorForOrtho;
			var secondPoint = longestSide.StartPoint;
			var thirdPoint = longestSide.EndPoint;
			var fourthPoint = longestSide.EndPoint + normVectorForOrtho;

			return new Contour(new List<Point2D> { firstPoint, secondPoint, thirdPoint, fourthPoint });
		}

		public Contour GetBoundingRectangle(Vector2D direction)
		{
			// Finds the point furthest back along dir, then the longest segment from it to another
			// point, which spans the projected extent.
			Line2D GetSizeBox(List<Point2D> points, Vector2D dir)
			{
				var minPoint = points.First();

				for (var i = 1; i < points.Count; i++)
				{
					var point = points[i];
					
					// ReSharper disable once PossibleNullReferenceException
					if (dir.DotProduct(point - minPoint) < 0)
						minPoint = point;
				}

				return points
				       .Where(p => !p.Equals(minPoint))
				       .Select(p => new Line2D(minPoint, p))
				       .OrderBy(l => l.Length)
				       .Last();
			}

			List<Point2D> CreateBoxPoints(Line2D line, List<Point2D> points)
			{
				// Left-hand normal of the line, used to split points by side.
				var normal = new Vector2D(-line.Direction.Y, line.Direction.X);
				
				var ortos =
					points
					    .Where(p => !Utils.PointOnLine(line, p))
					    .Select(p => line.LineTo(p, true))
					    .Select(l => l.EndPoint - l.StartPoint)
					    .ToList();

				// ReSharper disable once PossibleNullReferenceException
				var dirVectorToOrto = ortos.Where(l => l.DotProduct(normal) > 0).OrderBy(v => v.Length).LastOrDefault();
				// ReSharper disable once PossibleNullReferenceException
				var antiDirVectorToOrto = ortos.Where(l => l.DotProduct(normal) < 0).OrderBy(v => v.Length).LastOrDefault();

				var firstLine = line + dirVectorToOrto;
				var secondLine = line + antiDirVectorToOrto;

				return new List<Point2D> { firstLine.StartPoint, firstLine.EndPoint, secondLine.EndPoint, secondLine.StartPoint };
			}

			var contourPoints = new List<Point2D>(Points);
			// An outline already aligned with direction is returned unchanged as a new contour.
			var allAreParallelOrPerpendicular =
				Lines
				    .All(line =>
				                 line.Direction.IsParallelTo(direction) ||
				                 line.Direction.IsPerpendicularTo(direction));

			if (allAreParallelOrPerpendicular)
				return new Contour(contourPoints);

			Point2D ToPoint(Vector2D vector)
			{
				return new Point2D(vector.X, vector.Y);
			}

			// Both branches give n times (n·p) for the unit direction n, because negating n twice
			// cancels; the result is the point's projection onto the line through the origin along
			// dir.
			Point2D ProjectOnDirection(Point2D point, Vector2D dir)
			{
				var normBypass = dir.AngleTo(point.ToVector2D()).Degrees < 90;

				Vector2D normedVectorAlongDir;

				if (!normBypass)
				{

					var n = dir.Normalize().Negate();
					var pNormed = dir.Normalize().Negate();
					normedVectorAlongDir = n.ScaleBy(pNormed.DotProduct(point.ToVector2D()));
				}
				else
				{
					var n = dir.Normalize();
					var pNormed = dir.Normalize();
					normedVectorAlongDir = n.ScaleBy(pNormed.DotProduct(point.ToVector2D()));
				}

				return ToPoint(normedVectorAlongDir);
			}

			// Projects each vertex onto the direction line, measures the span there, then widens
			// it to both sides using the original vertices.
			var transformedPoints = contourPoints.Select(p => ProjectOnDirection(p, direction)).ToList();
			var size = GetSizeBox(transformedPoints, direction);

			var pointsOfRectangle = CreateBoxPoints(size, contourPoints);

			return new Contour(pointsOfRectangle);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Contour other))
				return false;

			// Compares vertex by vertex with tolerance 0.00001, in the normalised order set by the
			// constructor.
			if (other.Points.Count != Points.Count)
				return false;

			return other.Points.Select((point, index) => point.Equals(Points[index], 0.00001))
			            .All(s => s);
		}

		public override int GetHashCode()
		{
			// Keeps object's reference-based hash.
			return base.GetHashCode();
		}

		public static Contour Make(List<Point2D> points)
		{
			return new Contour(points);
		}

		public Point2D GetInsidePoint()
		{
			// lines comes from Utils.ChangeBypass, while the length of the last edge is read from
			// Lines.
			var lines = LinesNotClockwise;
			
			var value = Math.Min(lines[0].Length, Lines[lines.Count - 1].Length) / 2.0;

			Point2D getPoint(List<Line2D> bypassLines, double min)
			{
				// The first edge's direction and the reversed last edge's direction both leave the
				// first vertex; rotating by half the angle between them gives the corner's
				// bisector.
				var firstNormed = bypassLines[0].Direction.Normalize();
				var secondNormed = bypassLines[bypassLines.Count - 1].Direction.Negate().Normalize();

				var angle = firstNormed.AngleTo(secondNormed) / 2.0;
				
				var dir = firstNormed.Rotate(angle).ScaleBy(min);
				
				return bypassLines[0].StartPoint.Move(dir);
			}

			var point = getPoint(lines, value);

			// Each halving moves the candidate closer to the first vertex along the same bisector
			// until IsPointInside accepts it.
			while (!IsPointInside(point))
			{
				value /= 2.0;
				point = getPoint(lines, value);
			}

			return point;
		}
	}
}
