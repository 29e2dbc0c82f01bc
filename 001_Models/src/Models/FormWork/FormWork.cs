using System.Collections.Generic;
using Models.Aggregate;
using Models.Architecture.Common;
using Point = Models.Aggregate.Point;

namespace Models.FormWork
{
    /// <summary>
    /// Опилка плана опалубки
    /// </summary>
    public sealed class FormWork
    {
        /// <summary>
        /// Точки контуров
        /// </summary>
        public List<Point> Points { get; set; }

        /// <summary>
        /// Угловые щиты-стенки
        /// </summary>
        public List<CornerVerticalPanel> CornerVerticalPanels { get; set; }
        /// <summary>
        /// Щиты-стенки
        /// </summary>
        public List<VerticalPanel> VerticalPanels { get; set; }
        /// <summary>
        /// Щиты-перекрытия
        /// </summary>
        public List<HorizontalPanel> HorizontalPanels { get; set; }

        /// <summary>
        /// Получить пустую модель опалубки
        /// </summary>
        /// <returns></returns>
        public static FormWork GetDefaultFramePlan()
        {
            // Every list starts empty rather than null, so callers can iterate or add panels and
            // points at once. Each call returns a new model with its own lists.
            return new FormWork()
            {
                Points = new List<Point>(),
                HorizontalPanels = new List<HorizontalPanel>(),
                VerticalPanels = new List<VerticalPanel>(),
                CornerVerticalPanels = new List<CornerVerticalPanel>()
            };
        }
    }
}
