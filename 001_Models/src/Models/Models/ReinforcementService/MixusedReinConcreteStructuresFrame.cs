/*
 * Two lists of sections, one named for blocks and one for the basement.
 */
using System.Collections.Generic;

namespace Models.ReinforcementService
{
    public sealed class MixusedReinConcreteStructuresFrame
    {
        public List<Section> Blocks { get; set; }

        public List<Section> Basement { get; set; }
    }
}
