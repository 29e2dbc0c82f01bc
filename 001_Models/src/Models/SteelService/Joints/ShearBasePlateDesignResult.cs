/*
 * Groups a shear base plate result: the working scheme, the force set with the largest shear plus
 * its bolt and stub ratios, and the force set with the largest axial force plus its bolt ratios.
 */
namespace Models.SteelService.Joints
{
    public sealed class ShearBasePlateDesignResult
    {
        public ShearWorkingScheme Scheme { get; set; }

        public InternalForces Qmax { get; set; }
        public BoltDesignResults QmaxRatio { get; set; }
        public StubDesignResults StubRatio { get; set; }

        public InternalForces Nmax { get; set; }
        public BoltDesignResults NmaxRatio { get; set; }

        /// <summary>
        /// Every member starts non-null and the scheme starts UnKnown.
        /// </summary>
        public ShearBasePlateDesignResult()
        {
            Qmax = new InternalForces();
            Nmax = new InternalForces();
            QmaxRatio = new BoltDesignResults();
            NmaxRatio = new BoltDesignResults();
            StubRatio = new StubDesignResults();
            Scheme = ShearWorkingScheme.UnKnown;
        }
    }
}
