/*
 * Extends ICalculatedMetrics with volume, envelope, heights, cost and carbon, apartment counts per
 * SpaceType, construction duration and a cost table.
 */
using Models.Scenarios.Cost;
using System.Collections.Generic;

namespace Models.MixuseBuilding
{
    public interface INorratecCalculatedMetrics : ICalculatedMetrics
    {
        double GetBuildingVolume(Building building);
        double GetBuildingEnvelopeArea(Building building);
        double GetBuildingFloorToFloorHeight(Building building);
        double GetBuildingRoomStructuralHeight(Building building);
        double GetBuildingMainStructuralHeight(Building building);
        (double, double) GetBuildingCostAndCarbon(Building building);
        Building CalculateBuildingElementCostAndCarbon(Building building);
        Dictionary<SpaceType, int> GetCountApartmentsByBlock(Building building);
        double ConstructionDuration(Building building);
        List<ModularElementCost> GetTotalCostTable(Building building, double area, int units);
    }
}
