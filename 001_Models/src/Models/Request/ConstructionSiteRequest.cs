/*
 * Site request: a site polygon, an area, and site and block offsets as doubles; Version is fixed
 * at 1.
 */
using Models.Aggregate;

namespace Models.Building
{
	public sealed class ConstructionSiteRequest
	{
		public Polygon ConstructionSite { get; set; }

		public double Area { get; set; }

		public double SiteOffset { get; set; }

		public double BlockOffset { get; set; }

		public int Version { get; } = 1;
	}
}
