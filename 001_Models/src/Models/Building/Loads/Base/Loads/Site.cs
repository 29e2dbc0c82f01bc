/*
 * Describes a load site: country, a list of points, a north point, height, sectors, base wind
 * speed and snow zone.
 */
using Models.Aggregate;
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class Site
    {
        public Country Country { get; set; }

        public List<Aggregate.Point> Points { get; set; }

        public Aggregate.Point North { get; set; }

        public float Height { get; set; }

        public List<Sector> Sectors { get; set; }

        public float BaseWindSpeed { get; set; }

        public int SnowZone { get; set; }
    }
}
