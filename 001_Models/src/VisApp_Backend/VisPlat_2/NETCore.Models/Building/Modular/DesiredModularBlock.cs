/*
 * Requested settings for one modular block: floor count, floor height, configuration and layouts;
 * UpdatedBlockId starts at -1.
 */
using System.Collections.Generic;

namespace Models.Building.Modular
{
    public sealed class DesiredModularBlock
    {
        public int UpdatedBlockId { get; set; } = -1;
        public int FloorNumbers { get; set; }
        public double FloorHeight { get; set; }
        public ModularConfiguration Config { get; set; }
        public List<DesiredFloorLayout> Layouts { get; set; }
    }
}
