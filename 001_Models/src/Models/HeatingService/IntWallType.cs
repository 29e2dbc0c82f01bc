/*
 * Internal wall type; it currently has no properties.
 */
namespace Models.HeatingService
{
    public sealed class IntWallType
    {
    }
}
