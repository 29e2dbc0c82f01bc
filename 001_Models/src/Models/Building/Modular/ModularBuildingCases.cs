/*
 * Carries a list of modular buildings, each entry being one case.
 */
using System.Collections.Generic;
using Models.Aggregate;

namespace Models.Building.Modular
{
    public sealed class ModularBuildingCases
    {
        public List<ModularBuilding> Cases { get; set; }
    }
}
