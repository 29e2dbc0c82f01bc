/*
 * A slab used as a foundation slab; it adds nothing to Slab's members.
 */
namespace Models.ReinforcementService
{
    public sealed class FoundationSlab : Slab
    {
    }
}
