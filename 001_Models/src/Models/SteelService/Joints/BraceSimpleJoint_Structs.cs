namespace Models.SteelService.Joints {
	/// <summary>
	/// Plain input values for a simple brace joint. Nothing here checks sizes or counts, so zero
	/// defaults pass through unchanged.
	/// </summary>
	public sealed class BraceSimpleJointParams {
		//FOR Bolt
		public double _d { get; set; }
		public string _boltDescrip { get; set; }
		public int _n1 { get; set; }
		public int _n2 { get; set; }
		//FOR TEE PLATE
		public double _tep { get; set; }
		//FOR TOP FLANGE PLATE
		public double _ttp { get; set; }
		//FOR GUSSET PLATE
		public double _tgp { get; set; }
		//FOR TEE PLATE DIMENSIONS
		public double _sep { get; set; }
		//FOR TOP FLANGE DIMENSIONS
		public double _stp { get; set; }
		public double _htp { get; set; }
		//FOR GUSSET PLATE DIMENSIONS
		public double _sgp { get; set; }
		public double _hgp { get; set; }
		//OTHERS
		public double _l3 { get; set; }
		public BraceSimpleJointParams () {}
	}
}
