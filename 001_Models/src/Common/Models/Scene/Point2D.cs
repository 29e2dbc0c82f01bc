/*
 * Holds a two-dimensional point with single-precision coordinates.
 */
namespace Models.Scene
{
    public sealed class Point2D
    {
        public float X { get; set; }
        public float Y { get; set; }
    }
}
