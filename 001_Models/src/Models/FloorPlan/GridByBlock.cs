using System.Collections.Generic;
using Models.Aggregate;

namespace Models.FloorPlan
{
    /// <summary>
    /// Сетка для типового блока (для архитектурного модуля), на основе всех отрезков и всех точек
    /// </summary>
    public sealed class GridByBlock
    {
        /// <summary>
        /// Точки типового блока
        /// </summary>
        public List<Point> Points { get; set; }

        /// <summary>
        /// Отрезки типового блока
        /// </summary>
        public List<Segment> Segments { get; set; }

        /// <summary>
        /// Связанность сетки
        /// </summary>
        public Grid Grid { get; set; }
    }
}
