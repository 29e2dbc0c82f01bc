/*
 * Slab kinds with no Unknown member, so the default is Floor.
 */
namespace Models.Construction
{
    public enum SlabType
    {
        Floor,
        Balconey
    }
}
