/*
 * Holds carbon figures in two groups, Biogenic and Embodied, each with five double values such as
 * Clt and Glulam.
 */
namespace Models.Building
{
	public sealed class CarbonData
	{
		public CarbonDataInfo Biogenic { get; set; }
		
		public CarbonDataInfo Embodied { get; set; }
	}

	public sealed class CarbonDataInfo
	{
		public double Clt { get; set; }
		
		public double Lvl { get; set; }
		
		public double Lvl_rib { get; set; }
		
		public double Clt_rib { get; set; }
		
		public double Glulam { get; set; }
	}
}
