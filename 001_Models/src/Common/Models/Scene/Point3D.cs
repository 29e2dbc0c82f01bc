/*
 * Holds a three-dimensional point in single precision; the empty constructor leaves each
 * coordinate at zero.
 */
namespace Models.Scene
{
    public sealed class Point3D
    {
        public Point3D() { }

        public Point3D(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
    }
}
