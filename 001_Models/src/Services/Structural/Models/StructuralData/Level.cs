/*
 * Holds a list of ids for one level.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class Level
    {
        public List<int> Ids { get; set; }
    }
}
