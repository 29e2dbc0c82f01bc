/*
 * Per-floor schedule record pairing a level label with module and unit schedules.
 */
namespace Models.Scenarios.Cost
{
    public sealed class FloorSchedulesV2
    {
        public string FloorLevel { get; set; }
        public ModuleSchedules ModuleSchedules { get; set; }
        public UnitSchedules UnitSchedules { get; set; }
    }
}
