/*
 * The list of sections that make up a frame.
 */
using System.Collections.Generic;

namespace Models.ReinforcementService
{
    public sealed class ReinConcreteStructuresFrame
    {
        public List<Section> Sections { get; set; }
    }
}
