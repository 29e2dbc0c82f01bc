/*
 * Bundles one generated quarter: its zones, the common contour around them and its metric fields.
 * The constructor stores the given references as they are, with no null checks.
 */
using Models.Aggregate;
using System.Collections.Generic;

namespace Models.MasterPlan
{
    public sealed class MasterPlanQuarter
    {
        public List<MasterPlanZone> Zones { get; set; }

        public Polygon CommonContour { get; set; }

        public QuarterData Data { get; set; }

        public MasterPlanQuarter(List<MasterPlanZone> zones, Polygon commonContour, QuarterData data)
        {
            this.Zones = zones;
            this.CommonContour = commonContour;
            this.Data = data;
        }
    }
}
