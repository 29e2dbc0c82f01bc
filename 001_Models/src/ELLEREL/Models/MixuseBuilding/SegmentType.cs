/*
 * Segment kinds matching FloorPlan.SegmentType up to Entrance, then Structure.
 */
namespace Models.MixuseBuilding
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
        Structure
    }
}
