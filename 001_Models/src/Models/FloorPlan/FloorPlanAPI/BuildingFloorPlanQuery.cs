using System.Collections.Generic;
using Models.Aggregate;
using Models.HeatingService;
using Newtonsoft.Json;

namespace Models.FloorPlan.FloorPlanAPI
{
    /// <summary>
    /// Запрос на построение плана здания
    /// </summary>
    public sealed class BuildingFloorPlanQuery
    {
        /// <summary>
        /// Блоки здания
        /// </summary>
        public List<BuildingBlockQuery> BuildingBlocks { get; set; }
    }
}
