/*
 * Splits integer lists into bearing and non-bearing groups, as ArchitecturalFilter uses them.
 */
using System.Collections.Generic;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class StructuralUsage
    {
        public List<int> Bearing { get; set; }
        public List<int> NonBearing { get; set; }

        public StructuralUsage()
        {
        }
    }
}
