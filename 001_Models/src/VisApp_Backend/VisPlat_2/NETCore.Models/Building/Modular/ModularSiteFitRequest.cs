using Models.Aggregate;

namespace Models.Building.Modular
{
    public sealed class ModularSiteFitRequest
    {
        /// <summary>
        /// The setter is private, so Version stays 1 for callers.
        /// </summary>
        public int Version { get; private set; } = 1;
        public DesiredModularBlock DefaultBlock { get; set; }
        public BuildingType BuildingType { get; set; }
        public Polygon ConstructionSite { get; set; }

        /// <summary>
        /// Optional setting. If exists, then the addition of new floor is calculated
        /// </summary>
        public ModularBuilding CurrentBuildingConfiguration { get; set; }
    }
}
