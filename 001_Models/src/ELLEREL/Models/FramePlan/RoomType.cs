/*
 * Frame plan room kinds: lift, stair, kernel and riser shafts with their entries, sanitary rooms
 * and contours; Unknown is the default.
 */
namespace Models.FramePlan
{
    public enum RoomType
    {
        Unknown,
        LiftShaft,
        StairShaft,
        Kernel,
        LiftEntry,
        StairEntry,
        KernelEntry,
        RiserShaft,
        RiserEntry,
        SanitaryW,
        SanitaryM,
        Opening,
        Contour,
        Corridor,
        Door,
        SanitaryForDisable
    }
}
