/*
 * Layout kinds for modular, roof, ground and basement floors, plus dummy entries.
 */
namespace Models.Building.Modular
{
    public enum FloorLayoutType
    {
        Unknown,
        ModularLayout,
        RoofLayout,
        GroundLayout,
        BasementLayout,
        dummyModularWall,
        dummyModularSlab,
    }
}
