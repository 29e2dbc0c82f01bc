/*
 * Two-dimensional point that converts to a MathNet Point2D and compares by its coordinates rounded
 * to five decimals, hashing the same rounded values so that Equals and GetHashCode agree.
 */
using System;
using MathNet.Spatial.Euclidean;

namespace Models.Aggregate
{
    public sealed class Point : IDeepCopy<Point>
    {
        /// <summary>
        /// Example: 1.000004 and 1.0000049 both round to 1.00000 and compare equal, while 1.000004
        /// and 1.000006 round to different values and do not.
        /// </summary>
        private const int EqualityRounding = 5;

        public double X { get; set; }

        public double Y { get; set; }

        public Point()
        {
            // EMPTY
        }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Point2D ToPoints2D()
        {
            return new Point2D(X, Y);
        }

        public Point DeepCopy()
        {
            return new Point(X, Y);
        }

        public override bool Equals(object other)
        {
            return other is Point otherPoint
                && Math.Round(X, EqualityRounding) == Math.Round(otherPoint.X, EqualityRounding)
                && Math.Round(Y, EqualityRounding) == Math.Round(otherPoint.Y, EqualityRounding);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Math.Round(X, EqualityRounding), Math.Round(Y, EqualityRounding));
        }
    }
}
