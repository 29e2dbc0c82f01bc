/*
 * Holds the UX, UY and UZ offsets as doubles.
 */
namespace Models.Loads
{
    public sealed class Offsets
    {
        public double UX { get; set; }

        public double UY { get; set; }

        public double UZ { get; set; }
    }
}
