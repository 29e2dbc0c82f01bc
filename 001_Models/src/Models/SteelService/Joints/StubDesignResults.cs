/*
 * Holds the five stub check ratios, for shear and bearing in Y and Z plus flange compression, and
 * tests them against a range.
 */
namespace Models.SteelService.Joints
{
    public sealed class StubDesignResults
    {
        public double ShearY { get; set; }
        public double BearY { get; set; }
        public double ShearZ { get; set; }
        public double BearZ { get; set; }
        public double FlangeComp { get; set; }
        /// <summary>
        /// True only when all five ratios lie in the inclusive range; a new instance has all zeros,
        /// so it passes the default range.
        /// </summary>
        public bool isOk(double min = 0.0, double max = 1.0)
        {
            bool retVal = false;
            if (ShearY >= min
                && ShearY <= max
                && BearY >= min
                && BearY <= max
                && ShearZ >= min
                && ShearZ <= max
                && BearZ >= min
                && BearZ <= max
                && FlangeComp >= min
                && FlangeComp <= max)
            {
                retVal = true;
            }

            return retVal;
        }

        public StubDesignResults() { }
    }
}
