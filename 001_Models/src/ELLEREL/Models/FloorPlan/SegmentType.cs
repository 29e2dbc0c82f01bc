/*
 * Plan segment kinds: walls, openings, frames and grid lines; Unknown is the default.
 */
namespace Models.FloorPlan
{
    public enum SegmentType
    {
        Unknown,
        Wall,
        Window,
        Door,
        Separation,
        Balcony,
        Entrance,
        Frame,
        Grid
    }
}
