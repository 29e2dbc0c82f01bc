/*
 * Frame layout input: a building layout with a contour, openings and items placed by id with a
 * rotation, plus building parameters. Version is always 1.
 */
using System.Collections.Generic;
using Models.Aggregate;

namespace Models.Building.DalnoVel
{
	public sealed class FrameLayoutRequest
	{
		public BuildingLayout BuildingLayout { get; set; }
		
		public BuildingParameters Parameters { get; set; }

        public int Version { get; } = 1;
	}

	public sealed class BuildingLayout
	{
		public Polygon Contour { get; set; }

		public List<Polygon> Openings { get; set; }

		public List<ItemRepresentation> Items { get; set; }
	}

	public sealed class ItemRepresentation
	{
		public string Id { get; set; }
		
		public Residential.TransferRotation Rotation { get; set; }
	}
}
