/*
 * A slab used as a pile cap; it adds nothing to Slab's members.
 */
namespace Models.ReinforcementService
{
    public sealed class PileCap : Slab
    {
    }
}
