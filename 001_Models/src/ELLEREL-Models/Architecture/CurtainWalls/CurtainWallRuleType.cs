/*
 * Curtain wall rule categories by level; an unset value reads as Unknown.
 */
namespace Models.Architecture.CurtainWalls
{
    public enum CurtainWallRuleType
    {
        Unknown,
        GroundLevel,
        RegularLevel,
        TechnicalLevel,
        Parapet
    }
}
