/*
 * 3D point whose Equals treats two points as equal when every axis differs by less than
 * Constants.PRECISION (0.00001). For example, X 1.000004 matches X 1.0.
 */
using System;

namespace Models.HeatingService
{
    public sealed class Point
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public bool Equals(Point other)
        {
            return Math.Abs(X - other.X) < Constants.PRECISION && Math.Abs(Y - other.Y) < Constants.PRECISION && Math.Abs(Z - other.Z) < Constants.PRECISION;
        }
    }
}
