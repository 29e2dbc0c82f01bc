using System.Collections.Generic;
using MathNet.Spatial;
using MathNet.Spatial.Euclidean;

namespace Models.FloorPlan.FloorPlanAPI
{
    /// <summary>
    /// Запрос на построение плана здания по графам
    /// </summary>
    public sealed class BuildingFloorPlanGraphQuery
    {
        /// <summary>
        /// Набор линий графа
        /// </summary>
        public List<Line2D> Graph { get; set; }

        /// <summary>
        /// Параметры разбиения блоков
        /// </summary>
        public GraphParam BlockSplitParameters { get; set; }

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
