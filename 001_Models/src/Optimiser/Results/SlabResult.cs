/*
 * Declares an empty result type that Results uses for its slab and wall lists.
 */
namespace Models.SteelService
{
    public sealed class SlabResult
    {
    }
}
