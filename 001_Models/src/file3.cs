/*
 * Filter lookups that map a diameter, a material name or a reinforcement type to lists of int
 * values; MEPFilter holds one.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    /// <summary>
    /// Model for MEP
    /// </summary>
    public sealed class ReinforcementFilter
    {
        public Dictionary<int, List<int>> Diameter { get; set; }
        public Dictionary<string, List<int>> Material { get; set; }
        public Dictionary<string, List<int>> TypeReinforcement { get; set; }
    }
}
