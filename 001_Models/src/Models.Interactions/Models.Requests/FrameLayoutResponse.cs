using Models.Building.Residential;
using System.Collections.Generic;

namespace Models.Building.DalnoVel
{
    public sealed class FrameLayoutResponse
    {
        /// <summary>
        /// Plan with all elements for building
        /// </summary>
        public BuildingFrameLayout FrameLayout { get; set; }

        /// <summary>
        /// General data
        /// </summary>
        public BuildingData GeneralData { get; set; }

        /// <summary>
        /// List with all building variants
        /// </summary>
        public List<BuildingOption> Options { get; set; }

    }

    public sealed class BuildingOption
    {
        /// <summary>
        /// Number of floors in building options
        /// </summary>
        public int FloorNumber { get; set; }

        /// <summary>
        /// Types of elements in current building option
        /// </summary>
        public ElementTypesPack Types { get; set; }

        /// <summary>
        /// Meta data for current building option
        /// </summary>
        public List<Title> Titles { get; set; }
    }

    public sealed class Title
    {
        /// <summary>
        /// Name of list block. Like summary, or financieren
        /// </summary>
        public string DisplayName { get; set; }
        
        public List<ListData> Fields { get; set; }
    }

    /// <summary>
    /// One main field plus a list of further fields. A Title holds several of these.
    /// </summary>
    public sealed class ListData
    {
        public FieldData Main { get; set; }

        public List<FieldData> List { get; set; }
    }

    /// <summary>
    /// Keeps a Name and a numeric Value next to separate display strings and a Unit.
    /// </summary>
    public sealed class FieldData
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public double Value { get; set; }

        public string DisplayValue { get; set; }

        public string Unit { get; set; }
    }

    /// <summary>
    /// Building-wide fields, in the same FieldData shape used in option titles.
    /// </summary>
    public sealed class BuildingData
    {
        public List<FieldData> Fields { get; set; }
    }
}
