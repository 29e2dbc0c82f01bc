/*
 * Collects one loads model for each section of a building.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class BuildingLoadsModel
    {
        public List<LoadsModel> SectionsLoads { get; set; }
    }
}
