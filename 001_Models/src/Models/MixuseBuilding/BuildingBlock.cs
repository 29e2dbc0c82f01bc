/*
 * Nests a block's data: BuildingBlock carries its id in BlockInfo, its floors, a structure whose
 * concrete part lists elements, slabs and walls, and an architecture part with its own wall list.
 * No member is initialized here, so any of these parts may be null.
 */
using System.Collections.Generic;

namespace Models.MixuseBuilding
{
    public sealed class BuildingBlock
    {
        public BlockInfo BlockInfo { get; set; }
        public List<Floor> Floors { get; set; }
        public BlockStructure Structure { get; set; }
        public BlockArchitecture Architecture { get; set; }
    }
    public sealed class BlockInfo
    {
        public int Id { get; set; }
    }
    public sealed class BlockStructure
    {
        public ConcreteStructure ConcreteStructure { get; set; }
    }
    public sealed class ConcreteStructure
    {
        public List<ElementDefinition> Elements { get; set; }
        public List<SlabDefinition> Slabs { get; set; }
        public List<WallDefinition> Walls { get; set; }
    }
    public sealed class BlockArchitecture
    {
        public List<WallDefinition> Walls { get; set; }
    }
}
