using System.Collections.Generic;
using Models.Aggregate;

namespace Models.FloorPlan.FloorPlanAPI
{

    /// <summary>
    /// Запрос на построение плана здания по графам
    /// </summary>
    public sealed class BuildingFloorPlanGraphRadiusQuery
    {
        /// <summary>
        /// Набор линий графа
        /// </summary>
        public List<MathNet.Spatial.Euclidean.Line2D> Graph { get; set; }
        
        /// <summary>
        /// Параметры разбиения блоков
        /// </summary>
        public GraphParamByRadius BlockSplitParameters { get; set; }
        
        /// <summary>
        /// Параметры разбиения этажей
        /// </summary>
        public FloorPlanSplitParam FloorPlanSplitParameters { get; set; }

        /// <summary>
        /// Параметры графов локальных связей комнат
        /// </summary>
        public GraphPackConfig PackConfig { get; set; }
    }
}
