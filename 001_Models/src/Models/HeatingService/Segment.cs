using System;

namespace Models.HeatingService
{
    public sealed class Segment: IEquatable<Segment>
    {
        public Point End { get; set; }
        public Point Start { get; set; }
        public Tuple<SegmentType, int> TypePosition { get; set; }

        public override int GetHashCode()
        {
            return (int)(this.End.X + this.End.Y + this.End.Z + this.Start.X + this.Start.Y + this.Start.Z);
        }

        public bool Equals(Segment other)
        {
            bool endToEnd = this.End.Equals(other.End) && this.Start.Equals(other.Start);
            bool startToEnd = this.End.Equals(other.Start) && this.Start.Equals(other.End);
            return endToEnd || startToEnd;
        }
    }
}
