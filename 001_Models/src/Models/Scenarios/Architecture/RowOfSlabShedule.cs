/*
 * One row of a slab schedule: mark, type, symbol, float thickness, area and volume, and the ids it
 * covers. Being its own TableHeader, each row rebuilds the header in both constructors because
 * Header is not serialized.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class RowOfSlabShedule : TableHeader
    {
        [JsonConstructor]
        public RowOfSlabShedule(string mark, string type, string symbol, 
            float thickness, float area, float volume, List<int> ids)
        {
            Header = GetTableHeader();
            Mark = mark;
            Type = type;
            Symbol = symbol;
            Thickness = thickness;
            Area = area;
            Volume = volume;
            Ids = ids;
        }

        /// <summary>
        /// Leaves strings and Ids null and numbers at 0.
        /// </summary>
        public RowOfSlabShedule()
        {
            Header = GetTableHeader();
        }

        public string Mark { get; }
        public string Type { get; }
        public string Symbol { get; }
        public float Thickness { get; }
        public float Area { get; }
        public float Volume { get; }
        public List<int> Ids { get; }

        private Dictionary<string, string> GetTableHeader()
        {
            // The unit variables follow lookup order, not column order: thickness uses unit2
            // ("mm"), area uses unit1 ("m²") and volume uses unit3 ("m³").
            string unit1 = ArchitectureUnits.GetValueUnit(UnitsEnum.m2);
            string unit2 = ArchitectureUnits.GetValueUnit(UnitsEnum.mm);
            string unit3 = ArchitectureUnits.GetValueUnit(UnitsEnum.m3);
            return new Dictionary<string, string>
            {
                {MakeString(nameof(Mark)), $"Mark"},
                {MakeString(nameof(Type)), $"Type"},
                {MakeString(nameof(Symbol)), $"Symbol"},
                {MakeString(nameof(Thickness)), $"Thickness, {unit2}"},
                {MakeString(nameof(Area)), $"Area, {unit1}"},
                {MakeString(nameof(Volume)), $"Volume, {unit3}"},
                {MakeString(nameof(Ids)), $"Ids"}
            };
        }
    }
}
