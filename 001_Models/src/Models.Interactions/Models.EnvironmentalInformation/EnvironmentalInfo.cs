/*
 * Describes a site's surroundings: the construction site polygon for all buildings and two
 * building lists, one taken from the site and one from a map, where each block is a polygon with a
 * height.
 */
using System.Collections.Generic;
using Models.Aggregate;

namespace Models.EnvironmentalInformation
{
    public sealed class BlockBuildingInfo
    {
        public Polygon Block { get; set; }

        public double Height { get; set; }
    }

    public sealed class BuildingInfo
    {
        public List<BlockBuildingInfo> Blocks { get; set; }
    }

    public sealed class EnvironmentalInfo
    {
        public Polygon ConstructionSiteAllBuildings { get; set; }

        public List<BuildingInfo> BuildingsFromSite { get; set; }

        public List<BuildingInfo> BuildingsFromMap { get; set; }
    }
}
