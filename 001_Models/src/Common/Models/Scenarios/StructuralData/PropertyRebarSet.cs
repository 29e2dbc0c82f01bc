/*
 * Pairs a group of rebar ids with their shared info and their rebar set geometry.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class PropertyRebarSet
    {
        public List<int> Ids { get; set; }

        public Info Info { get; set; }

        public RebarSetGeometry RebarSetGeometry { get; set; }
    }
}
