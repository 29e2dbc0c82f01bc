/*
 * Request stamped version 4. It bundles default building, block and orientation settings with
 * district properties and the site polygon. It also holds a site decomposer flag, a prefix and a
 * preset id.
 */
using Models.Aggregate;
using Models.Building.Residential;
using Models.District;

namespace Models.Building.Modular
{
    public sealed class ModularQuarterFitRequest
    {
        public int Version { get; private set; } = 4;
        public DesiredModularQuarter DefaultBuilding { get; set; }
        public DesiredModularBlock DefaultBlock { get; set; }
        public TransferRotation DefaultOrientation { get; set; }
        public DistrictProperties DistrictProperties { get; set; }
        public bool SiteDecomposer { get; set; }
        public Polygon ConstructionSite { get; set; }
        public string Prefix { get; set; }
        public string PresetId { get; set; }
    }
}
