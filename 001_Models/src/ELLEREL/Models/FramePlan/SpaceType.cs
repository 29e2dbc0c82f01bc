/*
 * Space kinds: work area, corridor or core; Unknown is the default.
 */
namespace Models.FramePlan
{
	public enum SpaceType
    {
		Unknown,
		WorkArea,
		Corridor,
		Core
    }
}
