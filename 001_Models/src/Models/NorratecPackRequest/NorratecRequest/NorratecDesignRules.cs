/*
 * Collects the design rule groups and the carbon data for a layout request, with a check that
 * every group is present.
 */
using Models.Building;

namespace Models.Norratec
{
    public sealed class NorratecDesignRules
    {
        public NorratecDimensions Dimensions { get; set; }

        public NorratecGaps Gaps { get; set; }

        public NorratecStructure Structure { get; set; }

        public NorratecFrameRules DesignRules { get; set; }

        public CarbonData CarbonData { get; set; }

        public AdditionalRules AdditionalRules { get; set; }

        public bool IsNotNull()
        {
            // This is true only when all six groups are set; the && chain stops at the first null.
            return this.Dimensions != null
                && this.Gaps != null
                && this.Structure != null
                && this.DesignRules != null
                && this.CarbonData != null
                && this.AdditionalRules != null;
        }
    }
}
