/*
 * Versioned request values for a quarter: an area plus site and block offsets.
 */
namespace Models.Building.Modular
{
    public sealed class DesiredModularQuarter
    {
        public int Version { get; private set; } = 1;
        public double Area { get; set; }
        public double SiteOffset { get; set; }
        public double BlockOffset { get; set; }
    }

}
