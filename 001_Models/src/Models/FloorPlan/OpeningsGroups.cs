using System.Collections.Generic;
using Models.Aggregate;

namespace Models.FloorPlan
{
    /// <summary>
    /// Проёмы, сгруппированные по типу
    /// </summary>
    public sealed class OpeningsGroups
    {
        /// <summary>
        /// Входы в квартиру
        /// </summary>
        public List<GroupSegments> Doors { get; set; }

        /// <summary>
        /// Балкон
        /// </summary>
        public List<GroupSegments> Balcony { get; set; }

        /// <summary>
        /// Окна
        /// </summary>
        public List<GroupSegments> Windows { get; set; }

        /// <summary>
        /// Входы в Дом
        /// </summary>
        public List<GroupSegments> Entries { get; set; }

        /// <summary>
        /// Перегородки между квартиры
        /// </summary>
        public List<GroupSegments> Separations { get; set; }
    }
}
