/*
 * Closes the generic CostBaseClass over each preset-unit type, giving one sealed cost record per
 * costing method: by floor area, by unit and by element.
 */
using Models.Building;
using Models.Scenarios.ArchitecturalData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Models.Scenarios.Cost
{
    public sealed class ByFloorAreaCost : CostBaseClass<ByFloorAreaCostUnit>
    {
    }

    public sealed class ByUnitCost : CostBaseClass<ByUnitCostUnit>
    {
    }

    public sealed class ByElementCost : CostBaseClass<ByElementCostUnit>
    {
    }
}
