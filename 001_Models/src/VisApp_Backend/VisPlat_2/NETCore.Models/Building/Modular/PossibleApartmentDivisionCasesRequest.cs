/*
 * Request stamped version 2, carrying a list of raw modular elements and a prefix string.
 */
using Models.FloorPlan.Initial;
using System.Collections.Generic;

namespace Models.Building.Modular
{
    public sealed class PossibleApartmentDivisionCasesRequest
    {
        public int Version { get; private set; } = 2;
        public List<ModularRawElement> Elements { get; set; }
        public string Prefix { get; set; }
    }
}
