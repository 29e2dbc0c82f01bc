/*
 * Extends ICalculatedMetrics with envelope, height and per-element cost queries.
 */
using System.Threading.Tasks;

namespace Models.MixuseBuilding
{
    public interface IDalnoVelCalculatedMetrics : ICalculatedMetrics
    {
        double GetBuildingEnvelopeArea(Building building);
        double GetBuildingFloorToFloorHeight(Building building);
        double GetBuildingRoomStructuralHeight(Building building);
        double GetBuildingMainStructuralHeight(Building building);
        ( double, double, double, double) GetBuildingCostAndCarbon(Building building);
        /// <summary>
        /// Asynchronous, returning the Building in a Task, unlike the synchronous Norratec
        /// counterpart.
        /// </summary>
        Task<Building> CalculateBuildingElementCostAndCarbon(Building building);
        double GetWallCost(Building building);
        double GetColumnsCost(Building building);
        double GetBeamsCost(Building building);
        double GetPanelsCost(Building building);
    }
}
