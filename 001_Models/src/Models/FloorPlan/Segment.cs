/*
 * A segment joins two point indices and has a type. Two segments are equal when their endpoints
 * match in either direction and their types match.
 */
using System;

namespace Models.FloorPlan
{
    /// <summary>
    /// Отрезок на плане секции
    /// </summary>
    public sealed class Segment
    {
        /// <summary>
        /// Начальная точка отрезка, индексируемая с 0
        /// </summary>
        public int Start { get; set; }

        /// <summary>
        /// Конечная точка отрезка, индексируемая с 0
        /// </summary>
        public int End { get; set; }

        /// <summary>
        /// Тип отрезка
        /// </summary>
        public SegmentType Type { get; set; }

        /// <summary>
        /// For example, Start 2 and End 5 equals Start 5 and End 2 when both have the same Type.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(!(obj is Segment segment))
                return false;

            return (this.Start == segment.Start && this.End == segment.End && this.Type == segment.Type) ||
                   (this.Start == segment.End && this.End == segment.Start && this.Type == segment.Type);
        }

        public bool Equals(Segment segment)
        {
            return (this.Start == segment.Start && this.End == segment.End && this.Type == segment.Type) ||
                   (this.Start == segment.End && this.End == segment.Start && this.Type == segment.Type);
        }

        public override int GetHashCode()
        {
            // The smaller index is shifted before the XOR, so reversed segments hash alike. For
            // example, (5,2) and (2,5) both give (2<<17)^5 = 262149. Leaving Type out still agrees
            // with Equals.
            return (Math.Min(this.Start, this.End) << 17) ^ Math.Max(this.Start, this.End);
        }
    }
}
