/*
 * Slab kinds for reinforcement: floor, foundation or pile cap; the default is Floor.
 */
namespace Models.ReinforcementService
{
    public enum SlabTypes
    {
        Floor,
        Foundation,
        PileCap
    }
}
