/*
 * Immutable geographic coordinate; the constructor takes longitude first, then latitude.
 */
namespace Models.Loads
{
    public sealed class LatLon
    {
        public double Longitude { get; }

        public double Latitude { get; }

        public LatLon(double longitude, double latitude)
        {
            this.Longitude = longitude;

            this.Latitude = latitude;
        }
    }
}
