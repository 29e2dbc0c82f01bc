/*
 * Gathers the inputs for one section's load analysis: element cross-sections, material
 * assignments, supports, rod connections, load cases and combinations.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class LoadsModel
    {
        public List<ElementProperties> ElementsProperties { get; set; }

        public List<MaterialAssignment> MaterialAssignments { get; set; }

        public List<Support> Supports { get; set; }

        public List<ConnectionsBar> ConnectionsBars { get; set; }

        public List<Case> Cases { get; set; }

        public List<Combination> Combinations { get; set; }
    }
}
