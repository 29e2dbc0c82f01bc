/*
 * Defines the row type of the steel summary table. Each WeightSteelSection sits in
 * SummaryOfSteel's list and carries one section's profile, standards, grade, length, weight and
 * painting area. Its constructor fills the inherited Header with column captions.
 */
using Models.Scenarios.ArchitecturalData;
using Models.Scenarios.StructuralData;
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class WeightSteelSection : TableHeader
    {
        public string Sketch { get; set; } //will be included in schedules (needed for Scissor Truss and other complex elements)
        public string SectionProfile { get; set; }
        public string SectionStandard { get; set; }
        public string SteelGrade { get; set; }
        public string SteelStandard { get; set; }
        public double Length { get; set; }
        public double Weight { get; set; }
        public double PaintingArea { get; set; }


        /// <summary>
        /// The Header is built for each instance, so every row made with this constructor gets its
        /// own caption dictionary and looks up the unit labels again.
        /// </summary>
        public WeightSteelSection() { Header = GetTableHeader(); }
        private Dictionary<string, string> GetTableHeader()
        {
            // The keys are MakeString applied to property names through nameof, so renaming a
            // property changes its key. The Length, Weight and PaintingArea captions add the m, m2
            // and mton unit labels from ArchitectureUnits.
            string distanceUnit = ArchitectureUnits.GetValueUnit(UnitsEnum.m);
            string areaUnit = ArchitectureUnits.GetValueUnit(UnitsEnum.m2);
            string weightUnit = ArchitectureUnits.GetValueUnit(UnitsEnum.mton);
            return new Dictionary<string, string>
            {
                { MakeString(nameof(Sketch)), "Sketch" },
                { MakeString(nameof(SectionProfile)), "Profile" },
                { MakeString(nameof(SectionStandard)), "Standard" },
                { MakeString(nameof(SteelGrade)), "Grade" },
                { MakeString(nameof(SteelStandard)), "Standard" },
                { MakeString(nameof(Length)), $"Length, {distanceUnit}" },
                { MakeString(nameof(Weight)), $"Weight, {weightUnit}" },
                { MakeString(nameof(PaintingArea)), $"Painting Area, {areaUnit}" },
            };
        }
    }
}
