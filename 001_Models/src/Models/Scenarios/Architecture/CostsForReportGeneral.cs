/*
 * Holds cost report rows, with all four columns as strings, and builds the column header in each
 * constructor because TableHeader.Header is not serialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class CostsForReportGeneral : TableHeader
    {
        [JsonConstructor]
        public CostsForReportGeneral(List<RowOfCostGeneral> rows)
        {
            Header = GetTableHeader();
            Rows = rows;
        }

        /// <summary>
        /// Leaves Rows null; only the header is set.
        /// </summary>
        public CostsForReportGeneral()
        {
            Header = GetTableHeader();
        }

        public List<RowOfCostGeneral> Rows { get; }

        /// <summary>
        /// Keys come from row property names, e.g. "RatePerArea" becomes "ratePerArea" with the
        /// title "Rate Per Area".
        /// </summary>
        private Dictionary<string, string> GetTableHeader() => new Dictionary<string, string>
        {
            {MakeString(nameof(RowOfCostGeneral.Name)), "Name"},
            {MakeString(nameof(RowOfCostGeneral.RatePerArea)), "Rate Per Area"},
            {MakeString(nameof(RowOfCostGeneral.Quantity)), "Quantity"},
            {MakeString(nameof(RowOfCostGeneral.RatePerUnit)), "Rate Per Unit"}
        };

        public sealed class RowOfCostGeneral
        {
            public string Name { get; }
            public string RatePerArea { get; }
            public string Quantity { get; }
            public string RatePerUnit { get; }

            [JsonConstructor]
            public RowOfCostGeneral(string name, [JsonProperty(nameof(RatePerArea))] string rate1, string quantity, [JsonProperty(nameof(RatePerUnit))] string rate2)
            {
                Name = name;
                RatePerArea = rate1;
                Quantity = quantity;
                RatePerUnit = rate2;
            }
        }
    }
}
