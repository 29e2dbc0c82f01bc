/*
 * Removes points of a closed polygon that lie within a minimum distance of a neighbour. Each point
 * carries flags for its next and previous neighbour. Get deletes the first failing point and
 * re-evaluates the two points that become adjacent. This repeats until all flags hold, or it
 * returns an empty list once fewer than three points remain.
 */
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;

namespace SpatialUtils.PolygonChecker
{
    /// <summary>
    /// Что бы из полигона убрать плохие точки нужно сохранить все плохие  ссылки на сосед
    /// и плохие ссылки на после. Если эти ссылки ссылаются на одну точку то эту точку надо удалить.
    /// </summary>
    internal sealed class CheckPolygonByDist
    {
        private double Dist { get; }

        public CheckPolygonByDist(List<Point2D> polygon, float minDist)
        {
            Dist = minDist;
            this.Polygon = new List<ElementWithLink<Point2D>>();
            for (int index = 0; index < polygon.Count; index++)
            {
                var point = CreatePointWithDist(polygon, index);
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

                // With (0,0), (0.005,0), (1,0), (1,1) and a distance of 0.01, the first point
                // fails against the second and is removed; the second point then sits next to
                // (1,1) and passes.
                var badPointIndex = this.Polygon.FindIndex(p => !p.Previous || !p.Next);
                this.Polygon.RemoveAt(badPointIndex);
                Update(badPointIndex);
            }

            return GetPoints();
        }

        private ElementWithLink<Point2D> CreatePointWithDist(List<Point2D> polygon, int index)
        {
            Point2D thisPoint = polygon[index];
            Point2D nextPoint = polygon[(index + 1) % polygon.Count];
            Point2D previousPoint = index == 0 ? polygon[polygon.Count - 1] : polygon[(index - 1) % polygon.Count];

            // Closeness is tested with Point2D.Equals, using Dist as the tolerance.
            var goodNext = !thisPoint.Equals(nextPoint, Dist);
            var goodPrevious = !thisPoint.Equals(previousPoint, Dist);
            return new ElementWithLink<Point2D>(thisPoint, goodNext, goodPrevious);
        }

        private void Update(int badPoint)
        {
            // After RemoveAt, the former next point occupies badPoint, wrapping to 0 when the last
            // point was removed.
            var nextIndex = badPoint % this.Polygon.Count;
            var previousIndex = badPoint == 0 ? this.Polygon.Count - 1 : (badPoint - 1) % this.Polygon.Count;
            this.Polygon[previousIndex] = CreatePointWithDist(GetPoints(), previousIndex);
            this.Polygon[nextIndex] = CreatePointWithDist(GetPoints(), nextIndex);
        }

        private List<Point2D> GetPoints()
        {
            return this.Polygon.Select(p => p.Element).ToList();
        }

        private List<ElementWithLink<Point2D>> Polygon { get; }

        private bool IsGoodPolygon()
        {
            return this.Polygon.All(p => p.Next && p.Previous);
        }
    }
}
