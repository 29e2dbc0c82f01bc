/*
 * Holds the rows of a building-metrics report table (type, float quantity, unit) and builds the
 * matching column header in both constructors. The header has to be rebuilt there because
 * TableHeader.Header is left out of JSON, so a deserialized instance would otherwise have none.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class BuildingMetricsForReport : TableHeader
    {
        [JsonConstructor]
        public BuildingMetricsForReport(List<RowOfBuildingMetric> rows)
        {
            Header = GetTableHeader();
            Rows = rows;
        }

        /// <summary>
        /// Leaves Rows null; only the header is set.
        /// </summary>
        public BuildingMetricsForReport()
        {
            Header = GetTableHeader();
        }

        public List<RowOfBuildingMetric> Rows { get; }

        /// <summary>
        /// Keys are row property names with a lowered first letter, e.g. "Quantity" becomes
        /// "quantity".
        /// </summary>
        private Dictionary<string, string> GetTableHeader() => new Dictionary<string, string>
        {
            {MakeString(nameof(RowOfBuildingMetric.Type)), "Type"},
            {MakeString(nameof(RowOfBuildingMetric.Quantity)), "Quantity"},
            {MakeString(nameof(RowOfBuildingMetric.Unit)), "Unit"}
        };

        public sealed class RowOfBuildingMetric
        {
            public string Type { get; }
            public string Unit { get; }
            public float Quantity { get; }

            [JsonConstructor]
            public RowOfBuildingMetric(string type, float quantity, string unit)
            {
                Type = type;
                Quantity = quantity;
                Unit = unit;
            }
        }
    }
}
