/*
 * Asks for modular buildings in one zone, picking a layout by IndexLayout, with a preset id and
 * the environmental region.
 */
using Models.Loads;

namespace Models.MasterPlan
{
    public sealed class MasterPlanModularBuildingRequest
    {
        public string PresetId { get; set; }

        public int IndexLayout { get; set; }

        public MasterPlanZone Zone { get; set; }

        public EnvironmentalRegion EnvironmentalRegion { get; set; }
    }
}
