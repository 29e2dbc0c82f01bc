/*
 * Declares SpanLimits, a plain settable holder of LMin, LMax and DL values.
 */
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


	#endregion
}
