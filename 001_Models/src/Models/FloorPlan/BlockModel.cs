/*
 * Holds the typical-floor plan and the ground-floor plan of one block.
 */
using Models.HeatingService;
namespace Models.FloorPlan
{
    /// <summary>
    /// Описание блока
    /// </summary>
    public sealed class BlockModel
    {
        public FloorPlanModel Typical { get; set; }
        public FloorPlanModel Ground { get; set; }
    }
}
