/*
 * Describes pods by count, net internal area with its unit, and the modular metric type they count
 * under; the enums are written to JSON as names.
 */
using System.Collections.Generic;
using Models.Scenarios.ArchitecturalData;
using Newtonsoft.Json.Converters;

namespace Models.Scenarios.Cost
{
    public sealed class PodSchedule
    {
        public int Number { get; set; }

        public float NIA { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public UnitsEnum Unit { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public ModularMetricType Type { get; set; }
    }

    public sealed class PodSchedules
    {
        public List<PodSchedule> Pods { get; set; }
    }
}
