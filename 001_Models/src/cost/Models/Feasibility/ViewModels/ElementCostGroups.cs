using Models.Scenarios.Cost;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Feasibility.ViewModels
{
    /// <summary>
    /// Names of element's cost categories
    /// </summary>
    public sealed class ElementCostGroups
    {
        /// <summary>
        /// Name of category
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ElementCostGroupsEnum Type { get; set; }

        /// <summary>
        /// Name of category
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The value of element's unit cost
        /// </summary>
        public UnitCost UnitCost { get; set; }

        /// <summary>
        /// Metric type of feasibility
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public FeasibilityMetricType MetricType { get; set; }
    }
}
