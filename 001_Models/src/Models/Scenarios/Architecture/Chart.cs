/*
 * Holds a diagram heading and its named fields, each a FieldInfo pair of main value and tooltip.
 */
using System.Collections.Generic;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Chart
    {
        public string HeadDiagram { get; set; }
        public Dictionary<string, FieldInfo> FieldsDiagram { get; set; }

        public Chart()
        {
        }
    }
}
