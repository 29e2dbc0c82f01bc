/*
 * Per-unit costing data. Each ByUnitCostUnit preset links a name and an element to a BuildingType,
 * a metric transformation rule and a unit cost; ByUnitCosts lists the cost records built on those
 * presets.
 */
using System.Collections.Generic;
using Models.Building;
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.Cost
{

    public sealed class ByUnitCostUnits
    {
        public List<ByUnitCostUnit> Units { get; set; }
    }

    public sealed class ByUnitCostUnit
    {
        public string Name { get; set; }
        public string Element { get; set; }
        public BuildingType BuildingType { get; set; }
        public TransformationMetricRule TransformationAppliedMetric { get; set; }
        public UnitCost UnitCost { get; set; }
    }

    
    public sealed class ByUnitCosts 
    {
        public List<ByUnitCost> Costs { get; set; }
    }
}
