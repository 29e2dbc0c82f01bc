/*
 * A section's levels, pile caps and one foundation slab. Version defaults to 2 on new instances.
 */
using System.Collections.Generic;

namespace Models.ReinforcementService
{
    public sealed class Section
    {
        public List<Level> Levels { get; set; }

        public List<PileCap> PileCaps { get; set; }

        public FoundationSlab FoundationSlab { get; set; }

        public int Version { get; set; } = 2;
    }
}
