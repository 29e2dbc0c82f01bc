/*
 * Declares an empty sealed type for curtain wall design data.
 */
namespace Models.Architecture.CurtainWalls
{
    public sealed class CurtainWallDesignData
    {
    }
}
