/*
 * Base cost model that groups the calculated modular metrics with building schedules and lift
 * descriptions. AllModularMetricViewModel extends it.
 */
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.Cost
{
    public class AllModularMetricModel
    {
        public AllModularMetric CalculatedModularMetric { get; set; }
        public BuildingSchedules BuildingSchedules { get; set; }
        public LiftsDescription LiftsDescription { get; set; }
    }
}
