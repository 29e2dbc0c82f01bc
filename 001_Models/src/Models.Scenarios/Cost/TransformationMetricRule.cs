/*
 * Defines JSON-bound settings for cost work: a rule tying a building metric to a coefficient and
 * two units, a per-unit cost in a currency, and min and max bounds for a metric in a given unit.
 * StringEnumConverter writes the enums as names.
 */
using System.Collections.Generic;
using Models.Scenarios.ArchitecturalData;
using Newtonsoft.Json.Converters;

namespace Models.Scenarios.Cost
{
    public sealed class TransformationMetricRule
    {
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public BuildingMetric AppliedMetric { get; set; }

        public float Koefficient { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public UnitsEnum AppliedMetricUnit { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public UnitsEnum CalculatedMetricUnit { get; set; }
    }

    public sealed class UnitCost
    {
        public decimal CostPerUnit { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public MoneyEnum Cost { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public UnitsEnum Unit { get; set; }

        /// <summary>
        /// Builds a cost from its three parts; nothing checks the amount, so zero or negative costs
        /// pass through.
        /// </summary>
        public static UnitCost GetUnitCost(decimal cost, MoneyEnum currency, UnitsEnum unit)
        {
            return new UnitCost
            {
                CostPerUnit = cost,
                Cost = currency,
                Unit = unit
            };
        }
    }

    public sealed class ValidationMetricRule
    {
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public BuildingMetric Metric { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public UnitsEnum MetricUnit { get; set; }

        /// <summary>
        /// Min and Max are stored as given; nothing here checks that Min does not exceed Max.
        /// </summary>
        public float Min { get; set; }

        public float Max { get; set; }
    }

    public sealed class ValidationMetricRules
    {
        public List<ValidationMetricRule> Rules { get; set; }
    }
}
