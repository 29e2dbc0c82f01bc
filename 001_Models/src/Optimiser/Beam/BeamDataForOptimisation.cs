/*
 * Bundles a design load with the descriptions of the prime beam and the second beam used in
 * optimisation.
 */
using Models.Loads;

namespace Models.SteelService
{
    public sealed class BeamDataForOptimisation
    {
        public LoadDescription DesignLoad { get; set; }
        public BeamDescription SecondBeam { get; set; }
        public BeamDescription PrimeBeam { get; set; }
    }
}
