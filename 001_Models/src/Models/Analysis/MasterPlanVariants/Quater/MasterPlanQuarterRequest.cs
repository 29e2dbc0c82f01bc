/*
 * Carries a quarter request: a preset id, the construction-site polygon, master-plan parameters
 * and the environmental region.
 */
using Models.Aggregate;
using Models.Loads;

namespace Models.MasterPlan
{
    public class MasterPlanQuarterRequest
    {
        public string PresetId { get; set; }

        public Polygon ConstructionSite { get; set; }

        public MasterPlanParameters Parameters { get; set; }

        public EnvironmentalRegion EnvironmentalRegion { get; set; }
    }
}
