/*
 * Bundles module definitions and free-space definitions under version 1. Both lists start empty
 * rather than null, so items can be added without checks.
 */
using System.Collections.Generic;

namespace Models.Building.Modular
{
    public sealed class ProjectModularData
    {
        public int Version { get; set; } = 1;

        public List<ModularDefinition> Modulars { get; set; } = new List<ModularDefinition>();

        public List<FreeSpaceDefinition> Spaces { get; set; } = new List<FreeSpaceDefinition>();
    }
}
