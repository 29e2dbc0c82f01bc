/*
 * Same table shape as BuildingMetricsForReport, except that each row keeps its quantity as a
 * string, so no numeric formatting is applied here. The header is rebuilt in both constructors
 * because TableHeader.Header is not serialized.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class BuildingMetricsForReportGeneral : TableHeader
    {
        /// <summary>
        /// Newtonsoft deserializes through this constructor; the parameterless one below leaves
        /// Rows null.
        /// </summary>
        [JsonConstructor]
        public BuildingMetricsForReportGeneral(List<RowOfBuildingMetricGeneral> rows)
        {
            Header = GetTableHeader();
            Rows = rows;
        }

        public BuildingMetricsForReportGeneral()
        {
            Header = GetTableHeader();
        }

        public List<RowOfBuildingMetricGeneral> Rows { get; }

        /// <summary>
        /// nameof ties each key to a row property, so renaming a property changes its key at
        /// compile time.
        /// </summary>
        private Dictionary<string, string> GetTableHeader() => new Dictionary<string, string>
        {
            {MakeString(nameof(RowOfBuildingMetricGeneral.Type)), "Type"},
            {MakeString(nameof(RowOfBuildingMetricGeneral.Quantity)), "Quantity"},
            {MakeString(nameof(RowOfBuildingMetricGeneral.Unit)), "Unit"}
        };

        public sealed class RowOfBuildingMetricGeneral
        {
            public string Type { get; }
            public string Unit { get; }
            public string Quantity { get; }

            /// <summary>
            /// Newtonsoft fills the get-only properties by matching these parameter names to JSON
            /// names without regard to case.
            /// </summary>
            [JsonConstructor]
            public RowOfBuildingMetricGeneral(string type, string quantity, string unit)
            {
                Type = type;
                Quantity = quantity;
                Unit = unit;
            }
        }
    }
}
