/*
 * Ground floor level, with nothing added to the inherited Floor.
 */
namespace Models.HeatingService
{
    public sealed class GroundFloor : Floor
    {
    }
}
