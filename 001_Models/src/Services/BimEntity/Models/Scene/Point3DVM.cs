/*
 * Display point that keeps the full float values but returns each coordinate rounded to three
 * decimals, so 1.23456 reads as 1.235; the setters store the value unrounded.
 */
using System;

namespace Models.Scene
{
    public sealed class Point3DVM
    {
        private float _x;
        private float _y;
        private float _z;

        public Point3DVM() { }

        public Point3DVM(float x, float y, float z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public float X
        {
            get => (float)Math.Round(_x, 3);
            set => _x = value;
        }
        public float Y
        {
            get => (float)Math.Round(_y, 3);
            set => _y = value;
        }
        public float Z
        {
            get => (float)Math.Round(_z, 3);
            set => _z = value;
        }

        /// <summary>
        /// Throws if pt is null, since its coordinates are read directly.
        /// </summary>
        internal static Point3DVM GetFromPoint3D(Point3D pt)
        {
            return new Point3DVM(pt.X, pt.Y, pt.Z);
        }
    }
}
