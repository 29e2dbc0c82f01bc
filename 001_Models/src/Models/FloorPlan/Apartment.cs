using System.Collections.Generic;

namespace Models.FloorPlan
{
    /// <summary>
    /// Боксованая секция
    /// </summary>
    public sealed class Apartment
    {
        /// <summary>
        /// Комнаты
        /// </summary>
        public List<Room> Rooms { get; set; }
    }
}
