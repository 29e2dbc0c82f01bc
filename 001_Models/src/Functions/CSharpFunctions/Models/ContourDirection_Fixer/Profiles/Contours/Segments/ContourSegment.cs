/*
 * Base for contour segments defined by MathNet start and end points; each subclass supplies its
 * own DeepCopy.
 */
using MathNet.Spatial.Euclidean;

namespace Models.Shape
{
    public abstract class ContourSegment
    {
        public Point2D Start { get; set; }
        public Point2D End { get; set; }

        public abstract ContourSegment DeepCopy();
    }
}
