/*
 * One row of an openings schedule: mark, type, material, a height-by-width size string, count,
 * orientation and the ids it covers. The row is its own TableHeader and rebuilds its header in
 * both constructors because Header is not serialized.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class RowOfOpeningsShedule : TableHeader
    {
        [JsonConstructor]
        public RowOfOpeningsShedule(string mark, string type, string material, 
            string sizeHW, int quantity, string orientation, List<int> ids)
        {
            Header = GetTableHeader();
            Mark = mark;
            Type = type;
            Material = material;
            SizeHW = sizeHW;
            Quantity = quantity;
            Orientation = orientation;
            Ids = ids;
        }

        /// <summary>
        /// Only the header is set; Ids and the strings stay null and Quantity stays 0.
        /// </summary>
        public RowOfOpeningsShedule()
        {
            Header = GetTableHeader();
        }

        public string Mark { get; }
        public string Type { get; }
        public string Material { get; }
        public string SizeHW { get; }
        public int Quantity { get; }
        public string Orientation { get; }
        public List<int> Ids { get; }

        private Dictionary<string, string> GetTableHeader()
        {
            // Only the size column carries a unit, "mm", giving "Size H×W, mm".
            string unit = ArchitectureUnits.GetValueUnit(UnitsEnum.mm);
            return new Dictionary<string, string>
            {
                {MakeString(nameof(Mark)), $"Mark"},
                {MakeString(nameof(Type)), $"Type"},
                {MakeString(nameof(Material)), $"Material"},
                {MakeString(nameof(SizeHW)), $"Size H×W, {unit}"},
                {MakeString(nameof(Quantity)), $"Quantity"},
                {MakeString(nameof(Orientation)), $"Orientation"},
                {MakeString(nameof(Ids)), $"Ids"}
            };
        }
    }
}
