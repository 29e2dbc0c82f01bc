using System.Collections.Generic;
using Models.Aggregate;

namespace Models.FloorPlan
{
    /// <summary>
    /// План этажа
    /// </summary>
    public sealed class SplitSection
    {
        /// <summary>
        /// Артикул проекта
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        /// Точки для отрезков
        /// </summary>
        public List<Point> Points { get; set; }

        /// <summary>
        /// Часть отрезков разбитых по комнатам, индексируемые с 0
        /// </summary>
        public List<Segment> Segments { get; set; }

        /// <summary>
        /// Список контуров комнат
        /// </summary>
        public List<List<int>> Contours { get; set; }

        /// <summary>
        /// Список типов помещений
        /// </summary>
        public List<string> Types { get; set; }
    }
}
