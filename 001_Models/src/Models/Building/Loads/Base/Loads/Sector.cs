/*
 * Describes one site sector: its terrain, a distance and the distance to the shoreline.
 */
namespace Models.Loads
{
    public sealed class Sector
    {
        public Terrain Terrain { get; set; }

        public float Distance { get; set; }

        public float DistanceToShoreline { get; set; }
    }
}
