/*
 * Gathers a massing as buildings and unit items. Each building holds blocks, levels, a roof flag,
 * slabs, walls and a units preset, and each block holds floors. The alias makes Level here the
 * MixuseBuilding type.
 */
using System.Collections.Generic;
using Level = Models.MixuseBuilding.Level;

namespace Models.Externals.Revit
{
    public sealed class MassingDefinition
    {
        public List<BuildingDefinition> Buildings { get; set; }

        public List<UnitItem> Units { get; set; }
    }

    public sealed class BuildingDefinition
    {
        public List<BlockDefinition> Blocks { get; set; }

        public List<Level> Levels { get; set; }

        public bool IsRoofGenerated { get; set; }

        public List<SlabDefinitionV2> Slabs { get; set; }

        public List<WallDefinitionV2> Walls { get; set; }

        public UnitsPresetDefinition UnitsPreset { get; set; }

        /// <summary>
        /// Opens the identity of the building's elements: "[B-{block}]-[{floor}]-...".
        /// </summary>
        public string GetPrefix()
        {
            return "[B";
        }
    }

    public sealed class BlockDefinition
    {
        public int Id { get; set; }

        public List<FloorDefinition> Floors { get; set; }

        public string GetPrefix()
        {
            // Gives the id in uppercase hexadecimal: 26 gives "1A", 255 gives "FF" and -1 gives
            // "FFFFFFFF".
            return Id.ToString("X");
        }
    }
}
