/*
 * Adds a radius and an orientation to a segment; DeepCopy builds new endpoints from the stored
 * coordinates and carries the radius and orientation over.
 */
using MathNet.Spatial.Euclidean;

namespace Models.Shape
{
    public sealed class SegmentArc : ContourSegment
    {
        public double Radius { get; set; }
        public Orientation Orientation { get; set; }

        public override ContourSegment DeepCopy()
        {
            return new SegmentArc
            {
                Start = new Point2D(Start.X, Start.Y),
                End = new Point2D(End.X, End.Y),
                Orientation = Orientation,
                Radius = Radius
            };
        }
    }
}
