/*
 * Pairs the design forces with the resulting ratios for each part of a splice: bolts, tee plate
 * and gusset plate.
 */
namespace Models.SteelService.Joints
{
    public sealed class SpliceDesignResult
    {
        // Bolt design
        public InternalForces BoltDesignForces { get; set; }
        public BoltDesignResults BoltDesignRatio { get; set; }

        // Tee plate design
        public InternalForces TeePlateDesignForces { get; set; }
        public PlateDesignResults TeePlateDesignRatio { get; set; }

        // Gusset plate design
        public InternalForces GussetPlateDesignForces { get; set; }
        public PlateDesignResults GussetPlateDesignRatio { get; set; }

        /// <summary>
        /// Every force and ratio member is created here, so a fresh result can be read without null
        /// checks; plate ratios start at zero with rounding 3.
        /// </summary>
        public SpliceDesignResult()
        {
            this.BoltDesignForces = new InternalForces();
            this.BoltDesignRatio = new BoltDesignResults();

            this.TeePlateDesignForces = new InternalForces();
            this.TeePlateDesignRatio = new PlateDesignResults();

            this.GussetPlateDesignForces = new InternalForces();
            this.GussetPlateDesignRatio = new PlateDesignResults();
        }
    }
}
