/*
 * A straight segment defined only by its endpoints; DeepCopy returns a new line built from the
 * same coordinates.
 */
namespace Models.Shape
{
    public sealed class SegmentLine : ContourSegment
    {
        public override ContourSegment DeepCopy()
        {
            return new SegmentLine
            {
                Start = new MathNet.Spatial.Euclidean.Point2D(Start.X, Start.Y),
                End = new MathNet.Spatial.Euclidean.Point2D(End.X, End.Y),
            };
        }
    }
}
