/*
 * Extends LevelId with a transformed contour and the rotation transfer that produced it.
 */
using Models.Building.Residential;

namespace Models.MasterPlan
{
    public class BlockLayout : Building.Modular.Request.LevelId
    {
        public Aggregate.Polygon TransformedContour { get; set; }

        public TransferRotation Transformation { get; set; }
    }
}
