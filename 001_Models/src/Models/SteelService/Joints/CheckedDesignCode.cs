/*
 * Lists design codes for joint checks; its single member has the value 0.
 */
namespace Models.SteelService.Joints
{
    public enum CheckedDesignCode
    {
        DNV_ST_N001_2012
    }
}
