/*
 * One level in a Section, holding a list of integer ids.
 */
using System.Collections.Generic;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Level
    {
        public List<int> ids { get; set; }

        public Level()
        {
        }
    }
}
