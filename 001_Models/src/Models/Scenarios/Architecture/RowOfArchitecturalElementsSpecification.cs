/*
 * One row of an architectural-elements specification that is itself a TableHeader, so every row
 * instance carries the header built from its own property names. The size is a ready-made L×W
 * string and the height a float, and both are titled in millimetres.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class RowOfArchitecturalElementsSpecification : TableHeader
    {
        [JsonConstructor]
        public RowOfArchitecturalElementsSpecification(int elementID, string type, string sizeLW,
            float height, int quantity, string info, List<int> ids)
        {
            Header = GetTableHeader();
            ElementID = elementID;
            Type = type;
            SizeLW = sizeLW;
            Height = height;
            Quantity = quantity;
            Info = info;
            Ids = ids;
        }

        /// <summary>
        /// Only the header is set; every value stays at its default, with Type, SizeLW, Info and
        /// Ids null.
        /// </summary>
        public RowOfArchitecturalElementsSpecification()
        {
            Header = GetTableHeader();
        }

        public int ElementID { get; }
        public string Type { get; }
        public string SizeLW { get; }
        public float Height { get; }
        public int Quantity { get; }
        public string Info { get; }
        public List<int> Ids { get; }

        private Dictionary<string, string> GetTableHeader()
        {
            // Yields "mm", e.g. "Height, mm".
            string unit = ArchitectureUnits.GetValueUnit(UnitsEnum.mm);
            return new Dictionary<string, string>
            {
                {MakeString(nameof(ElementID)), "Element ID"},
                {MakeString(nameof(Type)), "Type"},
                {MakeString(nameof(SizeLW)), $"Size L×W, {unit}" },
                {MakeString(nameof(Height)), $"Height, {unit}"},
                {MakeString(nameof(Quantity)), "Quantity"},
                {MakeString(nameof(Info)), "Info"},
                {MakeString(nameof(Ids)), "Ids"}
            };
        }
    }
}
