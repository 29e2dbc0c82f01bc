using Models.Aggregate;

namespace Models.FloorPlan.FloorPlanAPI
{
    /// <summary>
    /// Описание блока
    /// </summary>
    public sealed class BuildingBlockQuery
    {
        /// <summary>
        /// Контур блока
        /// </summary>
        public Polygon BlockContour { get; set; }
        
        /// <summary>
        /// Параметры апартаментов
        /// </summary>
        public Parameters Parameters { get; set; }

        /// <summary>
        /// Число этажей
        /// </summary>
        public int LevelNumber { get; set; }

        /// <summary>
        /// Высота этажей
        /// </summary>
        public double FloorHeight { get; set; }
    }
}
