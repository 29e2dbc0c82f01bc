/*
 * Ties a local Aggregate.Point to its LatLon, with both set once in the constructor.
 */
using Models.Aggregate;

namespace Models.Loads
{
    public sealed class RegionPoint
    {
        public Aggregate.Point Local { get; }

        public LatLon Global { get; }

        public RegionPoint(Aggregate.Point local, LatLon global)
        {
            this.Local = local;
            this.Global = global;
        }
    }
}
