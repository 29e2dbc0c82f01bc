/*
 * Defines the report tables for an architectural scenario and one row type for building
 * statistics. ArchitecturalReports starts every table as an empty Table instance, so a newly built
 * object has no null table. RowOfBuildingStatistics keeps its values in get-only properties and
 * fills the inherited Header in both constructors, so every row carries the same column mapping.
 */
#region Using...
using System.Collections.Generic;
using static Models.Scenarios.ArchitecturalData.ApartmentNumbersForReport;
using static Models.Scenarios.ArchitecturalData.BuildingMetricsForReport;
#endregion

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ArchitecturalReports
    {
        public Table<List<RowOfBuildingMetric>> General { get; set; } = new Table<List<RowOfBuildingMetric>>();

        public Table<List<RowOfBuildingMetric>> Elements { get; set; } = new Table<List<RowOfBuildingMetric>>();

        public Table<List<RowOfApartmentNumbers>> Apartments { get; set; } = new Table<List<RowOfApartmentNumbers>>();

        public Table<List<RowOfWallShedule>> Walls { get; set; } = new Table<List<RowOfWallShedule>>();

        public Table<List<RowOfOpeningsShedule>> Windows { get; set; } = new Table<List<RowOfOpeningsShedule>>();

        public Table<List<RowOfOpeningsShedule>> Doors { get; set; } = new Table<List<RowOfOpeningsShedule>>();

        public Table<List<RowOfSlabShedule>> Slabs { get; set; } = new Table<List<RowOfSlabShedule>>();

        public Table<List<RowOfArchitecturalElementsSpecification>> Objects { get; set; } = new Table<List<RowOfArchitecturalElementsSpecification>>();

        public Table<List<RowOfFinishesSpecification>> Finishes { get; set; } = new Table<List<RowOfFinishesSpecification>>();
    }

    public sealed class RowOfBuildingStatistics : TableHeader
    {
        /// <summary>
        /// Newtonsoft uses this constructor when deserializing and matches parameter names to JSON
        /// properties case-insensitively, so iD fills Id; this is how the get-only properties
        /// receive values.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public RowOfBuildingStatistics(int iD, string type, string units, float value)
        {
            Header    = GetTableHeader();
            Id        = iD;
            Type      = type;
            Units     = units;
            Value     = value;
        }

        /// <summary>
        /// Leaves Id and Value at 0 and Type and Units null, but still builds the Header.
        /// </summary>
        public RowOfBuildingStatistics()
        {
            Header    = GetTableHeader();
        }

        public int Id { get; }

        public string Type { get; }

        public string Units { get; }

        public float Value { get; }

        /// <summary>
        /// Keys come from MakeString applied to each property name, and values are the bare names;
        /// a property added without an entry here does not appear in the header.
        /// </summary>
        private Dictionary<string, string> GetTableHeader()
        {
            return new Dictionary<string, string>
            {
                { MakeString(nameof(Id))   , nameof(Id) },
                { MakeString(nameof(Type)) , nameof(Type) },
                { MakeString(nameof(Units)), nameof(Units) },
                { MakeString(nameof(Value)), nameof(Value) },
            };
        }
    }
}
