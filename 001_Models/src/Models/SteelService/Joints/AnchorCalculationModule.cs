/*
 * Anchor bolt and support kinds, referenced by DefaultAnchorValues and DefaultJointValues.
 */
namespace Models.SteelService.Joints
{
    public enum AnchorBoltType
    {
        StreightAnchorBolt
    }

    public enum AnchorType
    {
        WithSupportingPlate,
        WithoutSupportingPlate,
        WithoutSupport
    }
}
