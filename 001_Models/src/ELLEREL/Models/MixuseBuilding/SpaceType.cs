/*
 * Space kinds from corridor and core to studio through five-bed units; Unknown is the default.
 */
namespace Models.MixuseBuilding
{
    public enum SpaceType
    {
        Unknown,
        Corridor,
        Utilities,
        Core,
        Studio,
        OneBed,
        TwoBed,
        ThreeBed,
        FourBed,
        FiveBed,
        FreeSpace
    }
}
