/*
 * Element-based costing data. ByElementCosts holds ByElementCost records whose preset is a
 * ByElementCostUnit. Each preset names a group element and an element, and carries a unit cost and
 * the transformation rule for its metric; ByElementCostUnits is a plain list of those presets.
 */
using System.Collections.Generic;
using Models.Scenarios.ArchitecturalData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Scenarios.Cost
{
    public sealed class ByElementCosts
    {
        public List<ByElementCost> Costs { get; set; }
    }

    public sealed class ByElementCostUnit
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public GroupElementsEnum GroupElement { get; set; }
        public string Name { get; set; }
        public string Element { get; set; }
        public TransformationMetricRule TransformationAppliedMetric { get; set; }
        public UnitCost UnitCost { get; set; }
    }

    public sealed class ByElementCostUnits
    {
        public List<ByElementCostUnit> Units { get; set; }
    }


}
