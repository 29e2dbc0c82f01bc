/*
 * Carries a single Mark string attached to curtain wall panels and mullions.
 */
namespace Models.Architecture
{
    public sealed class CurtainWallInfo
    {
        public string Mark { get; set; }
    }
}
