/*
 * Versioned list of desired blocks; Version starts at 1 and has a private setter.
 */
using System.Collections.Generic;

namespace Models.Building.Modular
{
    public sealed class DesiredModularBlocks
    {
        public int Version { get; private set; } = 1;

        public List<DesiredModularBlock> Blocks { get; set; }
    }
}
