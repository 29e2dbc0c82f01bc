/*
 * Pairs a concrete Section frame with a SteelStructure frame for one block of a building.
 */
using Models.ReinforcementService;
using Models.SteelService;

namespace Models
{
    public sealed class BlockStructure
    {
        public Section ConcreteFrame { get; set; }
        public SteelStructure SteelFrame { get; set; }
    }
}
