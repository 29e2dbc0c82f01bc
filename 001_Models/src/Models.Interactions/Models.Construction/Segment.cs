/*
 * A segment given by integer start and end point values.
 */
namespace Models.Construction
{
    public sealed class Segment
    {
        public int StartPoint { get; set; }

        public int EndPoint { get; set; }
    }
}
