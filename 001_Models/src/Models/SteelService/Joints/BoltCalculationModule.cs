/*
 * Bolt set compositions; Unknown is zero, and the joint defaults use WasherWasherNut.
 */
namespace Models.SteelService.Joints
{
    public enum BoltSetType
    {
        Unknown,
        WasherNut,
        WasherWasherNut,
        WasherWasherNutNut
    }
}
