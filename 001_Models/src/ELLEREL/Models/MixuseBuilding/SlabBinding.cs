/*
 * Slab anchor: Middle, Top or Bot; Middle is the zero default.
 */
namespace Models.MixuseBuilding
{
    public enum SlabBinding
    {
        Middle,
        Top,
        Bot
    }
}
