/*
 * Slab kinds in the architecture model, including balcony and foundation slabs; Unknown is the
 * default.
 */
namespace Models.Architecture
{
    public enum SlabTypeEnum
    {
        Unknown,
        Floor,
        Roof,
        GroundFloor,
        BaseBalconey,
        FirstBalconey,
        RoofBalconey,
        Ceilling,
        FoundationSlab
    }
}
