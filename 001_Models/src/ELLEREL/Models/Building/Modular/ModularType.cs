/*
 * Module kinds: cuboid, core, free space or free mass; Unknown is the default.
 */
namespace Models.Building.Modular
{
    public enum ModularType
    {
        Unknown,
        Cuboid,
        Core,
        FreeSpace,
        FreeMass
    }
}
