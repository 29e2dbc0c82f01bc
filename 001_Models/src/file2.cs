using Models.Scenarios.ArchitecturalData;
using System.Collections.Generic;
using Point = Models.Aggregate.Point;

namespace Models.Scenarios.StructuralData
{
    /// <summary>
    /// Model is for diferent types of Steel elements such as: Beam, Column, Brace
    /// </summary>
    public sealed class SteelStructuralSchedule
    {
        public ElementType Category { get; set; }
        /// <summary>
        /// Rows is null unless assigned. All rows belong to the single Category above.
        /// </summary>
        public List<SteelStructuralScheduleRow> Rows { get; set; }
    }


    /// <summary>
    /// is for diferent types of Steel elements such as: Beam, Column, Brace
    /// </summary>
    public sealed class SteelStructuralScheduleRow : TableHeader
    {
        public string Mark { get; set; }
        public string Sketch { get; set; } //will be included in schedules (needed for Scissor Truss and other complex elements)
        public string SectionProfile { get; set; }
        public string SectionStandard { get; set; }
        public string SteelGrade { get; set; }
        public string SteelStandard { get; set; }
        public double Length { get; set; }
        public double PaintingArea { get; set; }
        public int Numbers { get; set; } //same as Quantity, but to stay consistent with wood assumptions
        /// <summary>
        /// Totals are stored, not computed from Length and Numbers, and nothing here keeps them in
        /// step.
        /// </summary>
        public double TotalLength { get; set; }
        public double TotalWeight { get; set; }
        public double TotalPaintingArea { get; set; }
        /// <summary>
        /// Ids gets a header column like the other fields, so any report built from Header must
        /// leave it out itself.
        /// </summary>
        public List<int> Ids { get; set; }


        /// <summary>
        /// The header is built per instance, so every row carries its own dictionary.
        /// </summary>
        public SteelStructuralScheduleRow() { Header = GetTableHeader(); }
        /// <summary>
        /// Keys come from property names, so renaming a property changes its key. Several captions
        /// repeat ("Standard", "Length", "Painting Area"), so only keys identify columns.
        /// </summary>
        private Dictionary<string, string> GetTableHeader()
        {
            string distanceUnit = ArchitectureUnits.GetValueUnit(UnitsEnum.m);
            string areaUnit = ArchitectureUnits.GetValueUnit(UnitsEnum.m2);
            string weightUnit = ArchitectureUnits.GetValueUnit(UnitsEnum.mton);
            return new Dictionary<string, string>
            {
                { MakeString(nameof(Mark)), "Mark" },
                { MakeString(nameof(Sketch)), "Sketch" },
                { MakeString(nameof(SectionProfile)), "Profile" },
                { MakeString(nameof(SectionStandard)), "Standard" },
                { MakeString(nameof(SteelGrade)), "Grade" },
                { MakeString(nameof(SteelStandard)), "Standard" },
                { MakeString(nameof(Length)), $"Length, {distanceUnit}" },
                { MakeString(nameof(PaintingArea)), $"Painting Area, {areaUnit}" },
                { MakeString(nameof(Numbers)), "Numbers" },
                { MakeString(nameof(TotalLength)), $"Length, {distanceUnit}" },
                { MakeString(nameof(TotalWeight)), $"Weight, {weightUnit}" },
                { MakeString(nameof(TotalPaintingArea)), $"Painting Area, {areaUnit}" },
                { MakeString(nameof(Ids)), "ids" }
            };
        }
    }
}
