/*
 * Mutable three-dimensional point with double coordinates; LocalVector derives from it.
 */
namespace Models.Loads
{
    public class Point
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }
}
