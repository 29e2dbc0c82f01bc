/*
 * Plain 2D and 3D point types with double coordinates, each giving a field-by-field DeepCopy, an
 * equality that treats coordinates within 1e-5 (or a caller-given tolerance) as equal, a hash from
 * the squared coordinates and a Euclidean distance.
 */
using System;
namespace Platform.Nemesis.DAL.Models
{
    public sealed class Point2DDB : IEquatable<Point2DDB>, IDeepCopy<Point2DDB>
    {
        public double X { get; set; }
        public double Y { get; set; }
        public Point2DDB DeepCopy() => new Point2DDB { X = X, Y = Y };

        #region IEquitables
        /// <summary>
        /// Each coordinate must differ by strictly less than tolerance; with tolerance 0.01, (1, 2)
        /// equals (1.005, 2) but not (1.02, 2). Anything that is not a Point2DDB, null included,
        /// gives false.
        /// </summary>
        public bool Equals(object other, double tolerance)
        {
            if (!(other is Point2DDB p))
                return false;
            else
                return Math.Abs(X - p.X) < tolerance &&
                       Math.Abs(Y - p.Y) < tolerance;
        }
        /// <summary>
        /// point != null is a reference check, since no operator is overloaded here; both axes use
        /// the 1e-5 limit, so X 1.000004 against 1 still counts as equal.
        /// </summary>
        public bool Equals(Point2DDB point)
        {
            return point != null &&
                   (Math.Abs(X - point.X) < _tolerance &&
                   Math.Abs(Y - point.Y) < _tolerance);
        }
        public override bool Equals(object other)
        {
            if (!(other is Point2DDB p))
                return false;
            else
                return Math.Abs(X - p.X) < _tolerance &&
                       Math.Abs(Y - p.Y) < _tolerance;
        }
        /// <summary>
        /// Squares the coordinates and truncates to int, so (2, 3) gives 36 and (-2, 3) gives the
        /// same.
        /// </summary>
        public override int GetHashCode() => (int)(X * X * Y * Y);
        #endregion
        #region Maths
        /// <summary>
        /// From (0, 0) to (3, 4) this yields 5; point must not be null.
        /// </summary>
        public double DistanceTo(Point2DDB point)
        {
            var dx = X - point.X;
            var dy = Y - point.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
        #endregion

        #region Static members
        public Point2DDB()
        {
        }

        private static readonly double _tolerance = 1e-5;
        #endregion
    }

    public class Point3DDB : IEquatable<Point3DDB>, IDeepCopy<Point3DDB>
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point3DDB DeepCopy() => new Point3DDB { X = X, Y = Y, Z = Z };
        
        #region IEquitablesres
        public bool Equals(object other, double tolerance)
        {
            if (!(other is Point3DDB p))
                return false;
            else
                return Math.Abs(X - p.X) < tolerance &&
                       Math.Abs(Y - p.Y) < tolerance &&
                       Math.Abs(Z - p.Z) < tolerance;
        }
        /// <summary>
        /// Same rule as the 2D form with Z added: all three axes must fall within this instance's
        /// 1e-5 tolerance.
        /// </summary>
        public bool Equals(Point3DDB point)
        {
            return point != null &&
                   (Math.Abs(X - point.X) < _tolerance &&
                   Math.Abs(Y - point.Y) < _tolerance &&
                   Math.Abs(Z - point.Z) < _tolerance);
        }
        public override bool Equals(object other)
        {
            if (!(other is Point3DDB p))
                return false;
            else
                return Math.Abs(X - p.X) < _tolerance &&
                       Math.Abs(Y - p.Y) < _tolerance &&
                       Math.Abs(Z - p.Z) < _tolerance;
        }
        public override int GetHashCode() => (int)(X * X * Y * Y * Z * Z);
        #endregion

        #region Maths
        /// <summary>
        /// Sums squared differences on all three axes under one root; (0, 0, 0) to (1, 2, 2) gives
        /// 3.
        /// </summary>
        public double DistanceTo(Point3DDB point) => Math.Sqrt(
            (point.X - X) * (point.X - X) +
            (point.Y - Y) * (point.Y - Y) +
            (point.Z - Z) * (point.Z - Z)
            );
        #endregion

        #region Private members
        private readonly double _tolerance = 1e-5;
        #endregion
    }
}
