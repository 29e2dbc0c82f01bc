/*
 * Splits integer lists into external and internal groups, as ArchitecturalFilter uses them.
 */
using System.Collections.Generic;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Position
    {
        public List<int> External { get; set; }
        public List<int> Internal { get; set; }

        public Position()
        {
        }
    }
}
