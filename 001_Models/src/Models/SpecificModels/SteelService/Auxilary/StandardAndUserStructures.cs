using Newtonsoft.Json;

namespace Models.SteelService
{
	#region ExtremeResults
	public sealed class SpanLimits
	{
		public double LMin { get; set; }
		public double LMax { get; set; }
		public double DL { get; set; }
	}

	public sealed class StepLimits
	{
		public double BMin { get; set; }
		public double BMax { get; set; }
		public double DB { get; set; }
	}


	#endregion
}
