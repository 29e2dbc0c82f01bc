/*
 * Area schedule for cost data: GIA maps string keys to float areas, and GEA is a single float. The
 * converter on Unit makes Json.NET write the enum name instead of its number.
 */
using Models.Scenarios.ArchitecturalData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Models.Scenarios.Cost
{
    public sealed class
        AreaSchedules
    {
        public Dictionary<string, float> GIA { get; set; }
        public float GEA { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public UnitsEnum Unit { get; set; }
    }
}
