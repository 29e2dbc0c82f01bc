/*
 * A ManyFold has a section count, an elevation, a 2D location and a vector for its length
 * direction. The parameterless constructor leaves every property at its default, while the other
 * constructor sets all four.
 */
using MathNet.Spatial.Euclidean;
using SpatialUtils;

namespace Models.HeatingService
{
    public sealed class ManyFold
    {
        public int Sections { get; set; }
        public double Elevation { get; set; }
        public Point2D Location { get; set; }
        public Vector2D LengthVector { get; set; }

        public ManyFold() { }
        public ManyFold(int Sections, double Elevation, Point2D Location, Vector2D LengthVector)
        {
            this.Sections = Sections;
            this.Elevation = Elevation;
            this.Location = Location;
            this.LengthVector = LengthVector;
        }
    }
}
