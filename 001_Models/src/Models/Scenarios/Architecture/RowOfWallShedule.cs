/*
 * One row of a wall schedule: mark, symbol, position text, float height, thickness, area, volume
 * and perimeter, and the ids it covers. It is its own TableHeader and rebuilds the header in both
 * constructors because Header is not serialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class RowOfWallShedule : TableHeader
    {
        [JsonConstructor]
        public RowOfWallShedule(string mark, string symbol, string position,
            float height, float thickness, float area, float volume,
            float perimeter, List<int> ids)
        {
            Header = GetTableHeader();
            Mark = mark;
            Symbol = symbol;
            // The property Position shares its name with the Position class in this namespace;
            // "this." makes plain that the string property is assigned.
            this.Position = position;
            Height = height;
            Thickness = thickness;
            Area = area;
            Volume = volume;
            Perimeter = perimeter;
            Ids = ids;
        }

        /// <summary>
        /// Leaves strings and Ids null and every measure at 0.
        /// </summary>
        public RowOfWallShedule()
        {
            Header = GetTableHeader();
        }

        public string Mark { get; }
        public string Symbol { get; }
        public string Position { get; }
        public float Height { get; }
        public float Thickness { get; }
        public float Area { get; }
        public float Volume { get; }
        public float Perimeter { get; }
        public List<int> Ids { get; }

        private Dictionary<string, string> GetTableHeader()
        {
            // Four units are looked up: unit1 "m²" for area, unit2 "mm" for height and thickness,
            // unit3 "m" for perimeter and unit4 "m³" for volume. Keep each title paired with its
            // variable when reordering.
            string unit1 = ArchitectureUnits.GetValueUnit(UnitsEnum.m2);
            string unit2 = ArchitectureUnits.GetValueUnit(UnitsEnum.mm);
            string unit3 = ArchitectureUnits.GetValueUnit(UnitsEnum.m);
            string unit4 = ArchitectureUnits.GetValueUnit(UnitsEnum.m3);
            return new Dictionary<string, string>
            {
                {MakeString(nameof(Mark)), $"Mark"},
                {MakeString(nameof(Symbol)), $"Symbol"},
                {MakeString(nameof(Position)), $"Position"},
                {MakeString(nameof(Height)), $"Height, {unit2}"},
                {MakeString(nameof(Thickness)), $"Thickness, {unit2}"},
                {MakeString(nameof(Area)), $"Area, {unit1}"},
                {MakeString(nameof(Volume)), $"Volume, {unit4}"},
                {MakeString(nameof(Perimeter)), $"Perimeter, {unit3}"},
                {MakeString(nameof(Ids)), $"Ids"}
            };
        }
    }
}
