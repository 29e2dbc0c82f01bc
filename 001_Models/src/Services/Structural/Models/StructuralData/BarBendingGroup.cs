/*
 * Groups rebar rows under one member name, together with a list of ids.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class BarBendingGroup
    {
        public List<int> Ids { get; set; }

        public string Member { get; set; }

        public List<Rebar> Rebars { get; set; }
    }
}
