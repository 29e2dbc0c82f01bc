/*
 * Groups the blocks of a building, each with its concrete and steel frames.
 */
using System.Collections.Generic;

namespace Models
{
    public sealed class BuildingStructure
    {
        public List<BlockStructure> Blocks { get; set; }
    }
}
