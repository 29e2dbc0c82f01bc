/*
 * Filter criteria: integer lists grouped by position and by structural usage, plus string-keyed
 * integer lists under assembly and marks.
 */
using System.Collections.Generic;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ArchitecturalFilter
    {
        public Position Position { get; set; }
        public StructuralUsage StructuralUsage { get; set; }
        public Dictionary<string, List<int>> assembly { get; set; }
        public Dictionary<string, List<int>> marks { get; set; }
    }
}
