/*
 * Removes spike-like edges from a closed polygon by storing each edge with flags that say whether
 * its angle to the next edge and to the previous edge is wider than the minimum. Get repeatedly
 * picks a failing edge. RemovedLine drops that edge and either bridges or collapses the gap, and
 * Update re-evaluates the neighbours. This repeats until every flag holds or fewer than three
 * edges remain, and the result is the start point of each remaining edge.
 */
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;

namespace SpatialUtils.PolygonChecker
{
    /// <summary>
    /// Что бы из полигона убрать плохие линии нужно сохранить все плохие  ссылки на сосед
    /// и плохие ссылки на после. Если эти ссылки ссылаются на одну линию то эту линию надо удалить.
    /// </summary>
    internal sealed class CheckPolygonByAngle
    {
        /// <summary>
        /// Minimum angle in degrees; an angle from 0 up to and including this value fails.
        /// </summary>
        private readonly double _angle;

        public CheckPolygonByAngle(List<Point2D> polygon, float minAngle)
        {
            _angle = minAngle;
            this.Polygon = new List<ElementWithLink<Line2D>>();
            //  сохраним линии многоугольника
            var lines = GetLines(polygon);
            // Fewer than three points give no edges, so Get finds nothing to fix and returns an
            // empty list.
            for (var index = 0; index < lines.Count; index++)
            {
                var point = CreatePointWithAngle(lines, index);
                this.Polygon.Add(point);
            }
        }

        public List<Point2D> Get()
        {
            while (!IsGoodPolygon())
            {
                if (this.Polygon.Count < 3)
                {
                    // отсюда нужно выйти причем как_то явно
                    return new List<Point2D>();
                }
                // An edge whose turn into the next edge fails is removed first; if there is none,
                // the first edge that fails at its start is used.
                var badLineIndex = this.Polygon.FindIndex(p => !p.Next || (!p.Previous && !p.Next));
                if (badLineIndex < 0)
                {
                    badLineIndex = this.Polygon.FindIndex(p => !p.Previous);
                }
                RemovedLine(badLineIndex);
                Update(badLineIndex);
            }
            return GetPoints();
        }

        private void RemovedLine(int badLineIndex)
        {
            this.Polygon.RemoveAt(badLineIndex);
            // After removal, the edge that followed slides into badLineIndex, wrapping to 0 when
            // the last edge was removed.
            var nextIndex = badLineIndex % this.Polygon.Count;
            var nextNextLine = this.Polygon[nextIndex];
            var previousIndex = badLineIndex == 0 ? this.Polygon.Count - 1 : (badLineIndex - 1) % this.Polygon.Count;
            var previousPreviousLine = this.Polygon[previousIndex];

            // если линии ссылаются друг на друга то их нужно объеденить
            if (!previousPreviousLine.Element.EndPoint.Equals(nextNextLine.Element.EndPoint, 0.0001))
            {
                //пересчитаем линию этой точки
                this.Polygon[nextIndex].Element =
                    new Line2D(previousPreviousLine.Element.EndPoint, nextNextLine.Element.EndPoint);
                // пересохраним точку
                this.Polygon[nextIndex] = CreatePointWithAngle(GetLines(), nextIndex);
                // выйдем
                return;
            }
            else
            {

                // Both neighbours end at the same point, so the following edge only doubles back
                // over the previous one and is removed as well.
                this.Polygon.RemoveAt(nextIndex);
                nextIndex = badLineIndex % this.Polygon.Count;
                this.Polygon[nextIndex] = CreatePointWithAngle(GetLines(), nextIndex);
            }

        }

        /// <summary>
        /// Refreshes the edges on either side of badLineIndex, because their angles depend on the
        /// edge that RemovedLine rebuilt or shifted there.
        /// </summary>
        private void Update(int badLineIndex)
        {
            var nextIndex = (badLineIndex + 1) % this.Polygon.Count;
            var previousIndex = badLineIndex == 0 ? this.Polygon.Count - 1 : (badLineIndex - 1) % this.Polygon.Count;
            this.Polygon[previousIndex] = CreatePointWithAngle(GetLines(), previousIndex);
            this.Polygon[nextIndex] = CreatePointWithAngle(GetLines(), nextIndex);
        }

        private ElementWithLink<Line2D> CreatePointWithAngle(List<Line2D> polygon, int index)
        {
            Line2D thisPoint = polygon[index];
            Vector2D nextPoint = polygon[(index + 1) % polygon.Count].Direction;
            Vector2D previousPoint = index == 0 ? polygon[polygon.Count - 1].Direction : polygon[(index - 1) % polygon.Count].Direction;

            // Reversing this edge makes a spike read as a small angle: direction (1,0) followed by
            // (-1,0.05) gives about 2.9°, which fails for a minimum of 5°.
            var goodNext = IsGoodAngle(thisPoint.Direction.Negate().AngleTo(nextPoint).Degrees);
            var goodPrevious = IsGoodAngle(thisPoint.Direction.Negate().AngleTo(previousPoint).Degrees);
            return new ElementWithLink<Line2D>(thisPoint, goodNext, goodPrevious);
        }

        private List<Line2D> GetLines(List<Point2D> point2Ds)
        {
            if (point2Ds.Count < 3)
            {
                return new List<Line2D>();
            }
            return new Contour(point2Ds.Select((p, index) => new Line2D(point2Ds[index], point2Ds[(index + 1) % point2Ds.Count])).ToList()).Lines;
        }

        private List<Line2D> GetLines()
        {
            return this.Polygon.Select(p => p.Element).ToList();
        }

        private List<Point2D> GetPoints()
        {
            return this.Polygon.Select(p => p.Element.StartPoint).ToList();
        }

        private List<ElementWithLink<Line2D>> Polygon { get; }

        private bool IsGoodPolygon()
        {
            return this.Polygon.All(p => p.Next && p.Previous);
        }

        private bool IsGoodAngle(double degrees)
        {
            // Negative angles and angles above _angle pass, and so does NaN, since both
            // comparisons are false for it.
            return !(degrees >= 0) || !(degrees <= _angle);
        }
    }
}
