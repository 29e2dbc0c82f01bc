/*
 * Describes one master-plan zone: its contour, an offset contour, the contours where buildings may
 * be placed, the building blocks, the zone's own parameters and raw modular building requests for
 * its layouts.
 */
using Models.Aggregate;
using Models.Building.Modular.Request;
using System.Collections.Generic;

namespace Models.MasterPlan
{
    public class MasterPlanZone
    {
        public Polygon ZoneContour { get; set; }

        public Polygon OffsetContour { get; set; }

        public List<Polygon> BuildingsPlacementContours { get; set; }

        public List<BuildingBlock> BuildingBlocks { get; set; }

        public MasterPlanParameters Parameters { get; set; }

        public List<RawModularBuildingRequest> BuildingLayouts { get; set; }
    }
}
