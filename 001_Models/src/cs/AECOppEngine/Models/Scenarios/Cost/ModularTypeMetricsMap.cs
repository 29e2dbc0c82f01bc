/*
 * Metric records for modular buildings. ModularTypeMetricsMap lists entries that link each
 * ModularMetricType to a list of integer code ids. ModularMetric mirrors Metric but names its type
 * with a string and adds a Calculated flag and a Formula string; its enum properties serialize as
 * names.
 */
using System.Collections.Generic;
using Models.Scenarios.ArchitecturalData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Scenarios.Cost
{
    public sealed class ModularTypeMetricsMap
    {
        public List<ModularTypeMetric> ModularTypeMetrics { get; set; }
    }

    public sealed class ModularTypeMetric
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public ModularMetricType Type { get; set; }
        public List<int> CodeIds { get; set; }
    }

    public sealed class ModularMetric
    {
        public string Type { get; set; }
        public float Quantity { get; set; }
        
        [JsonConverter(typeof(StringEnumConverter))]
        public UnitsEnum QuantityUnit { get; set; }
        
        [JsonConverter(typeof(StringEnumConverter))]
        public MetricType UnitType { get; set; }
        public IReadOnlyDictionary<UnitsEnum, float> AllowedUnits { get; set; }
        public bool Calculated { get; set; }
        public string Formula { get; set; }
    }
}
