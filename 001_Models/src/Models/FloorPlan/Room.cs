using System;
using System.Collections.Generic;
using Models.Aggregate;

namespace Models.FloorPlan
{
    /// <summary>
    /// Комната на плане режимов
    /// </summary>
    public sealed class Room
    {
        /// <summary>
        /// Тип комнаты
        /// </summary>
        public PlacementType Type { get; set; }

        /// <summary>
        /// Контур комнаты состоящий из номеров отрезков, индексируемые с 0
        /// </summary>
        public List<int> Contour { get; set; }
    }
}
