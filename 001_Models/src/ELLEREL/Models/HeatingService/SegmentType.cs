/*
 * Segment kinds: windows, doors, external and internal walls, columns, other.
 */
namespace Models.HeatingService
{
    public enum SegmentType
    {
        Unknown,
        Window,
        Door,
        ExternalWall,
        InternalWall,
        Column,
        Other
    }
}
