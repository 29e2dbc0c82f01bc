/*
 * Holds the check ratios for a column splice, kept separately for flange and web bolts and plates,
 * alongside one shared SpliceJointDesignForces.
 */
namespace Models.SteelService.Joints {
	public sealed class ColumnSpliceDesignResults {
		public BoltDesignResults FlangeBoltDesignRatio { get; set; }
		public BoltDesignResults WebBoltDesignRatio { get; set; }
		public SpliceJointDesignForces SpliceJointDesignForces { get; set; }
		public PlateDesignResults FlangePlateDesignRatio { get; set; }
		public PlateDesignResults WebPlateDesignRatio { get; set; }

		/// <summary>
		/// All five properties start as new objects, and both plate ratios use DNV_ST_N001_2012.
		/// </summary>
		public ColumnSpliceDesignResults() {
			this.FlangeBoltDesignRatio = new BoltDesignResults();
			this.WebBoltDesignRatio = new BoltDesignResults();
			this.SpliceJointDesignForces = new SpliceJointDesignForces();
			this.FlangePlateDesignRatio = new PlateDesignResults(CheckedDesignCode.DNV_ST_N001_2012);
			this.WebPlateDesignRatio = new PlateDesignResults(CheckedDesignCode.DNV_ST_N001_2012);
		} 
	}
}
