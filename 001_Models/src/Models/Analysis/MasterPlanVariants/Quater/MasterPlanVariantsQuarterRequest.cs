/*
 * Asks for one page of master-plan variants for a construction site, with a request id, a preset
 * id, variant parameters and the environmental region.
 */
using Models.Aggregate;
using Models.Loads;

namespace Models.MasterPlan
{
    public sealed class MasterPlanVariantsQuarterRequest
    {
        public string Id { get; set; }

        public string PresetId { get; set; }

        public int PageNumber { get; set; }

        public Polygon ConstructionSite { get; set; }

        public MasterPlanVariantsParameters Parameters { get; set; }

        public EnvironmentalRegion EnvironmentalRegion { get; set; }
    }
}
