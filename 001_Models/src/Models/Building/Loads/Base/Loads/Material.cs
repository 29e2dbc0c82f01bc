/*
 * Material constants Young, Poisson and Weight, stored as doubles.
 */
namespace Models.Loads
{
    public sealed class Material
    {
        public double Young { get; set; }

        public double Poisson { get; set; }

        public double Weight { get; set; }
    }
}
