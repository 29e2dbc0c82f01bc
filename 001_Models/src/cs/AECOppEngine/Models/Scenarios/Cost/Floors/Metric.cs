/*
 * Measured-quantity records for cost calculation. Metric holds one BuildingMetric's quantity,
 * unit, MetricType and permitted unit dictionary. These are meant to match what
 * GetMetricTypeFromBuildingMetric and AllowedUnits return, but nothing here enforces that.
 * MetricSets is a list of Metric records, and MetricUnitSet is the shape that ProduceFromType
 * returns.
 */
using System.Collections.Generic;
using Models.Building;
using Models.Scenarios.ArchitecturalData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Scenarios.Cost
{
    public sealed class Metric 
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public BuildingMetric Type { get; set; }
        public float Quantity { get; set; }
        
        [JsonConverter(typeof(StringEnumConverter))]
        public UnitsEnum QuantityUnit { get; set; }
        
        [JsonConverter(typeof(StringEnumConverter))]
        public MetricType UnitType { get; set; }
        public IReadOnlyDictionary<UnitsEnum, float> AllowedUnits { get; set; }
    }

    public sealed class MetricSets
    {
        public List<Metric> Metrics { get; set; }
    }

    public sealed class MetricUnitSet
    {
        public MetricType Type { get; set; }
        public IReadOnlyList<BuildingMetric> Metrics { get; set; }
        public IReadOnlyDictionary<UnitsEnum, float> Units { get; set; }

    }
}
