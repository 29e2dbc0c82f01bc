/*
 * Links a host element id to its rebar sets, each set being a list of ids.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class ObjectWithReinforcement
    {
        public int HostId { get; set; }

        public List<List<int>> RebarSets { get; set; }
    }
}
