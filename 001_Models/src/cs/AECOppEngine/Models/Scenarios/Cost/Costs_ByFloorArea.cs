/*
 * Floor-area costing data. Each ByFloorAreaCostUnit preset ties a name, a UniClass category and an
 * element to a BuildingMetric and a unit cost, and ByFloorAreaCosts lists the ByFloorAreaCost
 * records built on those presets. The units allowed for the applied metric can be looked up with
 * BuildingMetricExtension.AllowedUnits.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using MathNet.Numerics.LinearAlgebra.Factorization;
using Models.Building;
using Models.Scenarios.ArchitecturalData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SpatialUtils;

namespace Models.Scenarios.Cost
{
    public sealed class ByFloorAreaCostUnits
    {
        public List<ByFloorAreaCostUnit> Units { get; set; }
    }

    public sealed class ByFloorAreaCostUnit
    {
        public string Name { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public UniClass Uniclass { get; set; }
        public string Element { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public BuildingMetric AppliedMetric { get; set; }
        public UnitCost UnitCost { get; set; }
    }

    public sealed class ByFloorAreaCosts
    {
        public List<ByFloorAreaCost> Costs { get; set; }
    }
}
