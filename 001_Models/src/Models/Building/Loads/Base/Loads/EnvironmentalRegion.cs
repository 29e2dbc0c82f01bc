/*
 * Copies the region points into an array once, in the constructor, so the source sequence is read
 * only then and Points has no setter. Version defaults to 1.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.Loads
{
    public sealed class EnvironmentalRegion
    {
        public IEnumerable<RegionPoint> Points { get; }

        public int Version { get; set; } = 1;

        public EnvironmentalRegion(IEnumerable<RegionPoint> points)
        {
            this.Points = points.ToArray();
        }
    }
}
