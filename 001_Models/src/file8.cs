/*
 * Groups a section's levels with two lists of int values, one for foundation slabs and one for
 * pile caps.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class Section //2023_03_29_Excel_reports_Prezentation, slide 155-164
    {
        public List<Level> Levels { get; set; }
        public List<int> FoundationSlabs { get; set; }
        public List<int> PileCaps { get; set; }
    }
}
