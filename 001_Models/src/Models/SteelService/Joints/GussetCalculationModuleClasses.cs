/*
 * Gusset plate attachment targets; Unknown is the zero default.
 */
namespace Models.SteelService.Joints
{
    public enum GussetType
    {
        Unknown,
        ToColumnBase,
        ToBeam,
        ToBrace
    }
}
