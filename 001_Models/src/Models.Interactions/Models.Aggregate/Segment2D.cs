/*
 * Joins a Start and an End Point; DeepCopy copies each non-null endpoint through Point.DeepCopy
 * and keeps null ones null.
 */
namespace Models.Aggregate
{
    public sealed class Segment2D : IDeepCopy<Segment2D>
    {
        public Point Start { get; set; }

        public Point End { get; set; }

        public Segment2D DeepCopy()
        {
            return new Segment2D
            {
                Start = Start?.DeepCopy(),
                End = End?.DeepCopy()
            };
        }
    }
}
