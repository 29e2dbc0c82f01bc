/*
 * A plain bag of numeric fin plate joint parameters and a bolt description, set and read through
 * auto-properties with no checks.
 */
namespace Models.SteelService.Joints
{
	public sealed class FinPlateJointParams
	{
		//FOR Bolt
		public double _d { get; set; }
		public double _d0 { get; set; }
		public double _e1 { get; set; }
		public double _e2 { get; set; }
		public double _p1 { get; set; }
		public double _p2 { get; set; }
		//FOR FIN PLATE
		public double _bp { get; set; }
		public double _tp { get; set; }
		//FOR REST (LOWER FLANGE)
		public double _gh { get; set; }
		//FOR FIN PLATE DIMENSIONS
		public double _e2b { get; set; }
		public double _s { get; set; }
		public double _hp { get; set; }
		//SOME OTHERS
		public double _e1b { get; set; }
		public double _dnt { get; set; }
		public double _dnb { get; set; }
		public double _he { get; set; }
		public double _toUpperFlange { get; set; }
		public string _boltDescrip { get; set; }
		/// <summary>
		/// Nothing is initialised here, so every double starts at 0 and _boltDescrip at null.
		/// </summary>
		public FinPlateJointParams(){}
	}
}
