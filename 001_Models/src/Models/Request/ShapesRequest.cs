/*
 * A request holding only building parameters, with Version fixed at 1.
 */
namespace Models.Building.DalnoVel
{
	public sealed class ShapesRequest
	{
		public BuildingParameters Parameters { get; set; }

		public int Version { get; } = 1;
	}
}
