using Models.Scenarios.ArchitecturalData;
using System;
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    //2023_03_29_Excel_reports_Prezentation, slide 237
    /// <summary>
    /// Следующие модели относятся к отчету по монтажным узлам и коннекциям.
    /// Моделигруппой объединены все элементы по знаку ьмонтаж марки.
    /// Они группируются по маркам монтажу. Вторая строка с Ids всех элементов
    /// </summary>
    public sealed class StructuralScheduleRow : TableHeader
    {
        public List<int> Ids { get; set; }
        public string Mark { get; set; }
        public string Type { get; set; }
        public string Material { get; set; }
        /// <summary>
        /// Quantity is stored alongside Ids, and nothing here keeps it equal to the number of Ids.
        /// </summary>
        public int Quantity { get; set; }
        public double Volume { get; set; }

        /// <summary>
        /// The header is built per instance, so every row carries its own dictionary.
        /// </summary>
        public StructuralScheduleRow() { Header = GetTableHeader(); }
        /// <summary>
        /// Keys come from property names, so renaming a property renames its key. The Volume
        /// caption takes its unit text from the cubic metre unit at construction.
        /// </summary>
        private Dictionary<string, string> GetTableHeader()
        {
            string volumeUnit = ArchitectureUnits.GetValueUnit(UnitsEnum.m3);
            return new Dictionary<string, string>
            {
                { MakeString(nameof(Mark)), "Mark" },
                { MakeString(nameof(Type)), "Type" },
                { MakeString(nameof(Material)), "Material" },
                { MakeString(nameof(Quantity)), "Quantity" },
                { MakeString(nameof(Volume)), $"Volume, {volumeUnit}" },
                { MakeString(nameof(Ids)), "Ids" }
            };
        }
    }
}
