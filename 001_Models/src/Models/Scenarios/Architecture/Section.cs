/*
 * A section as a list of Level entries, each holding integer ids.
 */
using System.Collections.Generic;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Section
    {
        public List<Level> levels { get; set; }

        public Section()
        {
        }
    }
}
