/*
 * Segment between two points. Equality ignores direction and uses the tolerant Point.Equals, and
 * TypePosition is never compared.
 */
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
            // Equality of points allows a tolerance, so coordinates cannot be hashed consistently.
            return 0;
        }

        public bool Equals(Segment other)
        {
            bool endToEnd = this.End.Equals(other.End) && this.Start.Equals(other.Start);
            // This reversed match lets A→B equal B→A.
            bool startToEnd = this.End.Equals(other.Start) && this.Start.Equals(other.End);
            return endToEnd || startToEnd;
        }
    }
}
