/*
 * Groups the design forces and check ratios for a brace joint: the bolts, the tee plate and the
 * gusset plate each get an InternalForces paired with a ratio result.
 */
namespace Models.SteelService.Joints {
	public sealed class BraceDesignResults {
		public InternalForces BoltDesignForces { get; set; }
		public BoltDesignResults BoltDesignRatio { get; set; }

		public InternalForces TeePlateDesignForces { get; set; }
		public PlateDesignResults TeePlateDesignRatio { get; set; }

		public InternalForces GussetPlateDesignForces { get; set; }
		public PlateDesignResults GussetPlateDesignRatio { get; set; }

		/// <summary>
		/// Every property gets a fresh object, and both plate ratios are tagged DNV_ST_N001_2012.
		/// </summary>
		public BraceDesignResults () {
			this.BoltDesignForces = new InternalForces();
			this.BoltDesignRatio = new BoltDesignResults();

			this.TeePlateDesignForces = new InternalForces();
			this.TeePlateDesignRatio = new PlateDesignResults(CheckedDesignCode.DNV_ST_N001_2012);

			this.GussetPlateDesignForces = new InternalForces();
			this.GussetPlateDesignRatio = new PlateDesignResults(CheckedDesignCode.DNV_ST_N001_2012);
		}
	}
}
