/*
 * Wraps a list of PreliminaryRules in a single container object.
 */
using System.Collections.Generic;

namespace Models.SteelService
{
    public sealed class ListPreliminaryRules
    {
        public List<PreliminaryRules> Rules { get; set; }
    }
}
