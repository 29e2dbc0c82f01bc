/*
 * Groups a building's blocks, basement blocks and levels as three lists that are not initialized
 * here.
 */
using System.Collections.Generic;

namespace Models.MixuseBuilding
{
    public sealed class Building
    {
        public List<BuildingBlock> Blocks { get; set; }
        public List<BuildingBlock> Basement { get; set; }
        public List<Level> Levels { get; set; }
    }
}
