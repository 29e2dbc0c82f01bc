/*
 * Defines the row type of StructuralElementsSchedule: one element's Id, mark, type, material and
 * volume. The constructor fills the inherited Header with column captions.
 */
using Models.Scenarios.ArchitecturalData;
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class Row : TableHeader //2023_03_29_Excel_reports_Prezentation, slide 155-164
    {
        public int Id { get; set; }
        public string Mark { get; set; }
        public string Type { get; set; }
        public string Material { get; set; }
        public double Volume { get; set; }


        public Row() { Header = GetTableHeader(); }
        /// <summary>
        /// The keys are MakeString applied to property names through nameof, and Id gets a key of
        /// its own. The Volume caption adds the m3 unit label from ArchitectureUnits, which is
        /// looked up each time a row is built.
        /// </summary>
        private Dictionary<string, string> GetTableHeader()
        {
            string volumeUnit = ArchitectureUnits.GetValueUnit(UnitsEnum.m3);
            return new Dictionary<string, string>
            {
                { MakeString(nameof(Id)), "Mark" },
                { MakeString(nameof(Mark)), "Mark" },
                { MakeString(nameof(Type)), "Type" },
                { MakeString(nameof(Material)), "Material" },
                { MakeString(nameof(Volume)), $"Volume, {volumeUnit}" },
            };
        }
    }
}
