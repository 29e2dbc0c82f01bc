/*
 * Plate corner shapes; Sharpened is zero, so it is the default.
 */
namespace Models.SteelService.Joints
{
    public enum CornerType
    {
        Sharpened,
        Rounded,
        Chamfered,
    }
}
