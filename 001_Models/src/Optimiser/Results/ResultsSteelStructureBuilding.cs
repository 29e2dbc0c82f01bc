/*
 * Holds a list of Results sets for a steel building.
 */
using System.Collections.Generic;

namespace Models.SteelService
{
    public sealed class ResultsSteelStructureBuilding
    {
        public List<Results> SectionsResults { get; set; }
    }
}
