/*
 * Per-floor schedule data for a building: each floor entry pairs a level label with its area
 * schedules and pod schedules.
 */
using System.Collections.Generic;

namespace Models.Scenarios.Cost
{
    public sealed class BuildingSchedules
    {
        public List<FloorSchedules> Floors { get; set; }
    }

    public sealed class FloorSchedules
    {
        public string FloorLevel { get; set; }
        public AreaSchedules AreaSchedules { get; set; }
        public PodSchedules PodSchedules { get; set; }
    }
}
