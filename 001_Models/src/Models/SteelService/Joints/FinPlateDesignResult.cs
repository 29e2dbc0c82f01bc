/*
 * Groups the forces and check ratios for a fin plate joint by component: bolts, fin plate, beam
 * and support each get an InternalForces and a ratio result.
 */
namespace Models.SteelService.Joints {
	public sealed class FinPlateDesignResult {
		public InternalForces BoltDesignForces { get; set; }
		public BoltDesignResults BoltDesignRatio { get; set; }

		public InternalForces FinPlateDesignForces { get; set; }
		public PlateDesignResults FinPlateDesignRatio { get; set; }

		public InternalForces BeamDesignForces { get; set; }
		public PlateDesignResults BeamDesignRatio { get; set; }

		public InternalForces SupportDesignForces { get; set; }
		public PlateDesignResults SupportDesignRatio { get; set; }

		public InternalForces StructIntegDesignForces { get; set; }

		/// <summary>
		/// Every pair gets a fresh object and each plate ratio is tagged DNV_ST_N001_2012.
		/// StructIntegDesignForces is not created here and stays null until it is assigned.
		/// </summary>
		public FinPlateDesignResult () {
			this.BoltDesignForces = new InternalForces();
			this.BoltDesignRatio = new BoltDesignResults();

			this.FinPlateDesignForces = new InternalForces();
			this.FinPlateDesignRatio = new PlateDesignResults(CheckedDesignCode.DNV_ST_N001_2012);

			this.BeamDesignForces = new InternalForces();
			this.BeamDesignRatio = new PlateDesignResults(CheckedDesignCode.DNV_ST_N001_2012);

			this.SupportDesignForces = new InternalForces();
			this.SupportDesignRatio = new PlateDesignResults(CheckedDesignCode.DNV_ST_N001_2012);
		}
	}
}
