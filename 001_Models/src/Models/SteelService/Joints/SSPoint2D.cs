/*
 * Mutable 2D point for steel joint geometry that treats points as equal when each coordinate
 * differs by at most 1E-08, and converts to a Math.NET Point2D.
 */
using System;
using MathNet.Spatial.Euclidean;

namespace Models.SteelService.Joints
{
    public sealed class SSPoint2D
    {
        public double X { get; set; }
        public double Y { get; set; }


        public SSPoint2D() { }

        /// <summary>
        /// Copies both coordinates, so later edits to curPoint do not affect this point; curPoint
        /// must not be null.
        /// </summary>
        public SSPoint2D(SSPoint2D curPoint)
        {
            this.X = curPoint.X;
            this.Y = curPoint.Y;
        }

        public SSPoint2D(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        public override bool Equals(object other)
        {
            SSPoint2D p = other as SSPoint2D;
            if (p == null) return false;
            // Example: (1, 2) equals (1.000000005, 2) because the X difference, 5E-09, is within
            // the tolerance.
            return (Math.Abs(this.X - p.X) <= 1E-08 && Math.Abs(this.Y - p.Y) <= 1E-08);
        }

        public override int GetHashCode()
        {
            // Hashes the coordinates rounded to 7 decimals.
            return Tuple.Create(Math.Round(this.X, 7), Math.Round(this.Y, 7)).GetHashCode();
        }

        /// <summary>
        /// Builds a new Math.NET point from the current X and Y.
        /// </summary>
        public Point2D GetPoint2D()
        {
            return new Point2D(X, Y);
        }
    }
}
