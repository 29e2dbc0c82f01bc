/*
 * Mullion orientation, vertical or horizontal; an unset value reads as Unknown.
 */
namespace Models.Architecture.CurtainWalls
{
    public enum MullionType
    {
        Unknown,
        Vertical,
        Horizontal
    }
}
