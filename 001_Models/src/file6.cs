using Models.Scenarios.ArchitecturalData;
using System.Collections.Generic;
using Point = Models.Aggregate.Point;

namespace Models.Scenarios.StructuralData
{
    /// <summary>
    /// Model is for DalnoVel structures with use of CLT,
    /// row that have Beams, Brases and Columns
    /// </summary>
    public sealed class DalnoVelLinearStructuralScheduleRow : TableHeader
    {
        public List<int> Ids { get; set; } //will be included in schedules (needed for user to identify volume in Revit)
        public string Mark { get; set; }
        public string Type { get; set; }
        public string Material { get; set; }
        public int Quantity { get; set; }
        public double Volume { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// The header is built per instance, with keys taken from property names.
        /// </summary>
        public DalnoVelLinearStructuralScheduleRow() { Header = GetTableHeader(); }
        /// <summary>
        /// The Price caption is fixed to euro and, unlike volume, does not go through
        /// ArchitectureUnits.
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
                { MakeString(nameof(Ids)), "Ids" },
                { MakeString(nameof(Price)), "Price, €" },
            };
        }
    }

    /// <summary>
    /// Model is for DalnoVel structures with use of CLT,
    /// row that have Surfaces: Walls, Floors, and Panels
    /// </summary>
    public sealed class DalnoVelSurfaceStructuralScheduleRow : TableHeader
    {
        public List<int> Ids { get; set; } //will be included in schedules (needed for user to identify volume in Revit)
        public string Mark { get; set; }
        /// <summary>
        /// Size takes the place of the linear row's Type.
        /// </summary>
        public string Size { get; set; }
        public string Material { get; set; }
        public int Quantity { get; set; }
        public double Volume { get; set; }
        public double Area { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// The header is built per instance, so every row carries its own dictionary.
        /// </summary>
        public DalnoVelSurfaceStructuralScheduleRow() { Header = GetTableHeader(); }
        /// <summary>
        /// The Size caption is fixed to millimetres of thickness, and Price to euro. Only volume
        /// and area take their unit text from ArchitectureUnits.
        /// </summary>
        private Dictionary<string, string> GetTableHeader()
        {
            string volumeUnit = ArchitectureUnits.GetValueUnit(UnitsEnum.m3);
            string areaUnit = ArchitectureUnits.GetValueUnit(UnitsEnum.m2);
            return new Dictionary<string, string>
            {
                { MakeString(nameof(Mark)), "Mark" },
                { MakeString(nameof(Size)), "Thickness, mm" },
                { MakeString(nameof(Material)), "Material" },
                { MakeString(nameof(Quantity)), "Quantity" },
                { MakeString(nameof(Volume)), $"Volume, {volumeUnit}" },
                { MakeString(nameof(Area)), $"Area, {areaUnit}" },
                { MakeString(nameof(Ids)), "Ids" },
                { MakeString(nameof(Price)), "Price, €" },
            };
        }
    }
}
