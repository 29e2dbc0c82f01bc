/*
 * Space kinds: free space, corridor or core, defaulting to Unknown.
 */
namespace Models.Building.DalnoVel
{
	public enum SpaceType
    {
		Unknown,
		FreeSpace,
		Corridor,
		Core
    }
}
