/*
 * Foundation kinds; Uknown is the zero default, followed by Plate.
 */
namespace Models.SteelService.Joints
{
    public enum FoundationType
    {
        Uknown,
        Plate,
    }
}
