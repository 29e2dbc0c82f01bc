/*
 * Joins the segments of polygon contours into longer straight edges, and reassembles loose
 * segments into ordered paths. Merge wraps each segment in a LineData flag and takes the first
 * unused one. It walks both ends of that segment through touching parallel segments with
 * SearchSegments, then collapses each run it finds into one segment via UpdateSegment.
 * MergeContours runs Merge on every contour, then drops merged edges that contain an edge of a
 * sibling contour in the same group, giving one flat border list per group. CreatePath and
 * CreatePathFromNotOrderedLines chain segments end to end, starting a new path whenever nothing
 * extends the current one at either end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using MathNet.Spatial.Euclidean;

namespace SpatialUtils
{
  /// <summary>
  /// Объединение отрезков в ломанную 
  /// </summary>
  [SuppressMessage("ReSharper", "ReplaceWithSingleAssignment.False")]
  [SuppressMessage("Style", "IDE0046:Convert to conditional expression")]
  public static class MergerSegments
  {
    /// <summary>
    /// Склеиваем коонтура между собой
    /// </summary>
    /// <param name="contours">Список контуров для нормализации</param>
    /// <returns></returns>
    public static List<List<Line2D>> MergeContours(List<List<Contour>> contours)
    {
      //Проводим нормализацию для сшивания ломанных, делая грани более лучше 
      // ReSharper disable once RedundantEnumerableCastCall
      var normalizeContours = contours.Select(c => c.Select(inC => Merge(inC)).ToList()).ToList();
      // polygons keeps the unmerged lines, indexed the same way as normalizeContours, so each
      // sibling edge is tested as an original segment.
      var polygons = contours.Select(p => p.Select(c => c.Lines).ToList()).ToList();

      // Collects the lines of every contour in group indexApartment except contour indexModular,
      // so a contour is never compared with itself.
      List<Line2D> GetOtherLines(int indexApartment, int indexModular)
      {
        var lines = new List<Line2D>();
        for (var i = 0; i < polygons[indexApartment].Count; i++)
        {
          if (i == indexModular)
            continue;
          lines.AddRange(polygons[indexApartment][i]);
        }
        return lines;
      }
      var border = new List<List<Line2D>>();
      for (var i = 0; i < normalizeContours.Count; i++)
      {
        var combined = new List<Line2D>();
        var current = normalizeContours[i];
        for (var j = 0; j < current.Count; j++)
        {
          var contour = current[j];
          var otherPolygons = GetOtherLines(i, j);
          // A merged line is dropped when both ends of some sibling segment lie on it within
          // 0.001, so edges shared with a neighbouring contour disappear. The kept lines of all
          // contours in the group are concatenated with no ordering.
          var divided = contour.Lines.Where(l => !otherPolygons.Any(o => IsSegmentOnLine(l, o))).ToList();
          combined.AddRange(divided);
        }
        border.Add(combined);
      }



      return border;
    }

    /// <summary>
    /// Сливает в один контур отрезки, по сути, соединяя их.
    /// </summary>
    /// <param name="contour">Контур</param>
    /// <param name="epsilon">Точность сделления по прямым линиям.</param>
    /// <returns>
    /// Новый, обработанный и объединенный контур
    /// </returns>
    public static Contour Merge(Contour contour, double epsilon = 1e-05)
    {
      var newLines = Merge(contour.Lines, epsilon);
      var newContour = new Contour(newLines);
      return newContour;
    }
    /// <summary>
    /// Сливает в один контур отрезки, по сути, соединяя их.
    /// </summary>
    /// <param name="segments">Контур, отрезки которого нужно объединить.</param>
    /// <param name="epsilon">Точность сдележния по прямым линиям.</param>
    /// <returns>
    /// Новый, обработанный и объединенный контур
    /// </returns>
    public static List<Line2D> Merge(List<Line2D> segments, double epsilon = 1e-05)
    {
      // use counts the segments marked as used, and the loop ends when it reaches the segment
      // count. An empty input therefore returns an empty list at once.
      var use = 0;
      var paths = new List<Line2D>(segments.Count);
      var cached = segments.Select(l => new LineData(l)).ToList();
      while (use != cached.Count)
      {
        var first = cached.First(s => s.IsNonUsed);
        use += first.UsedSegment();

        // Only unused segments are candidates. A parallel segment that shares an endpoint with the
        // chain is also collinear with it, so each chain found is one straight run.
        var parallels = cached.Where(other => other.IsNonUsed && IsLinesParallel(first.Line, other.Line, epsilon))
          .ToList();

        // Walking from both ends picks up segments on either side of first. Each walk marks what
        // it takes, so the second walk skips those.
        use += SearchSegments(parallels, first.Line.StartPoint, epsilon);
        use += SearchSegments(parallels, first.Line.EndPoint, epsilon);

        // parallels was filtered before the walks, so its used entries are exactly the segments
        // taken in this pass.
        var used = parallels.Where(s => s.IsUsed).Select(s => s.Line).ToList();
        used.Add(first.Line);

        var localEpsilon = epsilon;
        var minimumLength = used.Min(o => o.Length);
        // The tolerance is shrunk below the shortest segment so that the two ends of one short
        // segment are not treated as the same point. For example, epsilon 1e-5 with a shortest
        // length of 4e-6 gives count 3 and localEpsilon of about 3.3e-6.
        if (localEpsilon > minimumLength)
        {
          var count = Math.Ceiling(epsilon / minimumLength);
          localEpsilon = localEpsilon / count;
        }
        paths.Add(UpdateSegment(used, localEpsilon));
      }

      return paths;
    }

    /// <summary>
    ///  Создает путь по множеству отрезков (чтоб отрезки были в нужных позициях, грани фигурки соотвественно)
    /// </summary>
    /// <param name="oldPath">Не упорядоченные линии</param>
    /// <param name="epsilon"></param>
    /// <returns>упорядоченный отрезки</returns>
    public static List<List<Line2D>> CreatePath(List<Line2D> oldPath, double epsilon = 1e-05)
    {
      var paths = new List<List<Line2D>>();
      var newPath = new List<Line2D>();
      var notAddedLines = new List<Line2D>(oldPath);
      while (notAddedLines.Count > 0)
      {
        if (newPath.Count == 0)
        {
          Line2D selected = notAddedLines.First();
          newPath.Add(selected);
          notAddedLines.Remove(selected);
        }
        else
        {
          // Line2D is a struct, so FirstOrDefault yields a default line whose two ends coincide
          // when nothing matches. The zero-length test below is the not-found check, and a real
          // zero-length input line is handled the same way. Points are compared exactly here.
          Line2D nextLine = notAddedLines.FirstOrDefault(o => o.StartPoint.Equals(newPath[newPath.Count - 1].EndPoint));
          Line2D prevLine = notAddedLines.FirstOrDefault(o => o.EndPoint.Equals(newPath[0].StartPoint));
          if (nextLine.StartPoint.Equals(nextLine.EndPoint) == false)
          {
            newPath.Add(nextLine);
            notAddedLines.Remove(nextLine);
          }
          else if (prevLine.StartPoint.Equals(prevLine.EndPoint) == false)
          {
            newPath.Insert(0, prevLine);
            notAddedLines.Remove(prevLine);
          }
          //Если дошли до конца, то нужно создать новый массив под новый полигон
          else
          {
            // No line extends either end, so the chain is closed off and the next pass starts a
            // new one from the first remaining line.
            paths.Add(newPath);
            newPath = new List<Line2D>();
          }
        }
      }
      // The loop exits without storing the chain it was building, so that last chain is added
      // here.
      if (newPath.Count > 0)
      {
        paths.Add(newPath);
      }
      return paths;
    }

    /// <summary>
    /// Создает путь по множеству отрезков с учетом неупорядоченности
    /// </summary>
    /// <remarks>Данный способ создания путя не производит сравне линий прямоугольников, что позволяет делать обработку неупорядоченных данных </remarks>
    /// <param name="oldPath">Не упорядоченные линии</param>
    /// <param name="epsilon">Точность для сравни пограничных точек</param>
    /// <returns></returns>
    public static List<List<Line2D>> CreatePathFromNotOrderedLines(List<Line2D> oldPath, double epsilon = 1e-05)
    {
      var paths = new List<List<Line2D>>(oldPath.Count);
      var newPath = new List<Line2D>(oldPath.Count);
      var notAddedLines = new List<Line2D>(oldPath);
      while (notAddedLines.Count > 0)
      {
        if (newPath.Count == 0)
        {
          var selected = notAddedLines.First();
          newPath.Add(selected);
          notAddedLines.Remove(selected);
        }
        else
        {
          // A candidate matches if either of its ends equals the path end within epsilon, so
          // reversed segments are found too.
          Line2D nextLine = notAddedLines.FirstOrDefault(o => o.StartPoint.Equals(newPath[newPath.Count - 1].EndPoint, epsilon) ||
                                                              o.EndPoint.Equals(newPath[newPath.Count - 1].EndPoint, epsilon));
          Line2D prevLine = notAddedLines.FirstOrDefault(o => o.EndPoint.Equals(newPath[0].StartPoint, epsilon) ||
                                                              o.StartPoint.Equals(newPath[0].StartPoint, epsilon));
          if (nextLine.StartPoint.Equals(nextLine.EndPoint, epsilon) == false)
          {
            //Если вдруг линия перевернута, то мы ее переворачиваем
            var newLine = newPath[newPath.Count - 1].EndPoint.Equals(nextLine.StartPoint, epsilon)
              ? nextLine
              : new Line2D(nextLine.EndPoint, nextLine.StartPoint);
            newPath.Add(newLine);
            notAddedLines.Remove(nextLine);
          }
          else if (prevLine.StartPoint.Equals(prevLine.EndPoint, epsilon) == false)
          {
            // Oriented so that the inserted line ends at the current start of the path.
            var newLine = newPath.First().StartPoint.Equals(prevLine.EndPoint, epsilon)
              ? prevLine
              : new Line2D(prevLine.EndPoint, prevLine.StartPoint);
            newPath.Insert(0, newLine);
            notAddedLines.Remove(prevLine);
          }
          //Если дошли до конца, то нужно создать новый массив под новый полигон
          else
          {
            paths.Add(newPath);
            newPath = new List<Line2D>(oldPath.Count);
          }
        }
      }
      if (newPath.Count > 0)
      {
        paths.Add(newPath);
      }
      return paths;
    }

    private static bool CheckPoints(Point2D p1, Point2D p2, double epsilon)
    {
      return p1.Equals(p2, epsilon);
    }

    /// <summary>
    /// Walks a chain from startPoint. Each pass takes the first unused line touching currentPoint,
    /// marks it, moves to its far end and rescans from the top. It stops when no unused line
    /// touches the point and returns the number of lines marked.
    /// </summary>
    private static int SearchSegments(List<LineData> lines, Point2D startPoint, double epsilon)
    {
      var count = 0;
      bool needRepeat;
      var currentPoint = startPoint;
      do
      {
        needRepeat = false;
        foreach (var currentLine in lines)
        {
          var equalStart = CheckPoints(currentPoint, currentLine.Line.StartPoint, epsilon);
          var equalEnd = CheckPoints(currentPoint, currentLine.Line.EndPoint, epsilon);

          if (!currentLine.IsNonUsed || !(equalStart | equalEnd))
            continue;

          needRepeat = true;
          // A match on the end point continues the walk from the start point and vice versa, so
          // segments in either orientation are followed.
          currentPoint = equalEnd ? currentLine.Line.StartPoint : currentLine.Line.EndPoint;
          count += currentLine.UsedSegment();
          break;
        }
      } while (needRepeat);

      return count;
    }

    /// <summary>
    /// Endpoints shared by two segments of the run occur twice and are dropped, so the points seen
    /// once are the outer ends of the run. For example, (0,0)-(1,0) and (1,0)-(3,0) give counts
    /// 1,2,2,1 and the result (0,0)-(3,0).
    /// </summary>
    private static Line2D UpdateSegment(List<Line2D> lines, double epsilon)
    {
      var points = lines.SelectMany(s => new[] { s.StartPoint, s.EndPoint }).ToArray();
      var nonRepeatedPoints = points.Select(nod => points.Count(p => CheckPoints(p, nod, epsilon)))
        .Select((c, indexer) => new { c, p = points[indexer] })
        .Where(c => c.c == 1).Select(s => s.p).ToList();
      return new Line2D(nonRepeatedPoints[0], nonRepeatedPoints[nonRepeatedPoints.Count - 1]);
    }

    private static bool IsLinesParallel(Line2D line1, Line2D line2, double epsilon)
    {
      return line1.Direction.IsParallelTo(line2.Direction, epsilon);
    }

    /// <summary>
    /// True when both ends of second lie on the segment first within tolerance. The argument order
    /// matters: second must fit inside first.
    /// </summary>
    internal static bool IsSegmentOnLine(Line2D first, Line2D second, double tolerance = 0.001)
    {
      return IsPointOnLine(first, second.StartPoint, tolerance) && IsPointOnLine(first, second.EndPoint, tolerance);
    }

    /// <summary>
    /// A point counts as on the segment if it matches an endpoint, or if its distance to the
    /// closest point clamped to the segment equals 0 within tolerance via Utils.Equals.
    /// </summary>
    internal static bool IsPointOnLine(Line2D line, Point2D point, double tolerance)
    {
      return IsEndPoint(line, point, tolerance) ||
             Utils.Equals(point.DistanceTo(line.ClosestPointTo(point, true)), 0d, tolerance);
    }

    internal static bool IsEndPoint(Line2D line, Point2D point, double tolerance)
    {
      return line.StartPoint.Equals(point, tolerance) || line.EndPoint.Equals(point, tolerance);
    }

    #region Internal class

    /// <summary>
    /// Pairs a segment with a used flag for Merge. The flag only ever goes from false to true.
    /// </summary>
    private class LineData
    {
      public Line2D Line { get; }
      private const int Value = 1;
      public bool IsUsed { get; private set; }
      public bool IsNonUsed => IsUsed == false;
      public LineData(Line2D line)
      {
        Line = line;
        IsUsed = false;
      }

      /// <summary>
      /// Marks the segment and returns 1, which callers add to their counters. Callers check
      /// IsNonUsed first, so each segment is counted once.
      /// </summary>
      public int UsedSegment()
      {
        IsUsed = true;
        return Value;
      }
    }

    #endregion
  }
}
