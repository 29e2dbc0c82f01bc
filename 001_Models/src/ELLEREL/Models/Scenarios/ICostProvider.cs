using Models.Building;
using Models.Scenarios.Cost;
using System.Threading.Tasks;

namespace Models.Scenarios
{
    /// <summary>
    /// ICostProvider is responsible for handling getting costs data from the elsewhere (kernelServer or excel or something else).
    /// </summary>
    public interface ICostProvider
    {
        /// <summary>
        /// All calls are asynchronous; await them before reading costs.
        /// </summary>
        Task<ByFloorAreaCostUnits> GetAllCostUnitsByArea();
        Task<ByUnitCostUnits> GetAllCostUnitsByUnit();
        Task<ByElementCostUnits> GetAllCostUnitsByElement();
        /// <summary>
        /// BuildingType here is Models.Building.BuildingType; the metrics map below takes only the
        /// prefix.
        /// </summary>
        Task<AllModularMetric> GetDefaultAdditionalModularMetricData(string prefix, BuildingType type);
        Task<ModularElementUnitsTemplate> GetDefaultModularElementalUnitsData(string prefix, BuildingType type);
        Task<ModularTypeMetricsMap> GetDefaultModularTypeMetricsMap(string prefix);
    }
    
}
