/*
 * Describes versioned building data as fields, each with a heading and named groups of lines that
 * pair a text description cell with a numeric value cell.
 */
using System.Collections.Generic;

namespace Models.Scenarios.Versions
{
    public sealed class BuildingVersionData
    {
        public List<Field> Fields { get; set; }
    }

    public sealed class Field
    {
        public string Head { get; set; }
        public Dictionary<string, List<LineInfo>> Lines { get; set; }
    }

    public sealed class LineInfo
    {
        public ArchitecturalData.Cell<string> Description { get; set; }
        public ArchitecturalData.Cell<double> Value { get; set; }
    }
}
