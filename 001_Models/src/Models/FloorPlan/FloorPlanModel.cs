using System;
using System.Collections.Generic;
using Models.Aggregate;

namespace Models.FloorPlan
{
    /// <summary>
    /// Модель описывающая план этажа
    /// </summary>
    public sealed class FloorPlanModel
    {
        /// <summary>
        /// Id проекта.
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        /// Квартиры
        /// </summary>
        public List<Apartment> Apartments { get; set; }

        /// <summary>
        /// Shared point list. Segment.Start and Segment.End index into it from 0.
        /// </summary>
        public List<Aggregate.Point> Points { get; set; }

        /// <summary>
        /// Segments are indexed from 0. Room.Contour, StreetSegments, RegularSegments and the
        /// GroupSegments in OpeningsGroups all refer to entries here by position, so reordering
        /// this list breaks them.
        /// </summary>
        public List<Segment> Segments { get; set; }

        /// <summary>
        /// Лифты и их холлы
        /// </summary>
        public List<Room> LiftHall { get; set; }

        /// <summary>
        /// Техном-ты для инженерии (лестнцы, площадки, щахты, и т.д)
        /// </summary>
        public List<Room> Utilities { get; set; }

        /// <summary>
        /// Номера отрезков, которые выходят на улицу
        /// </summary>
        public List<int> StreetSegments { get; set; } = new List<int>();

        /// <summary>
        /// Проёмы, сгруппированные по типу
        /// </summary>
        public OpeningsGroups OpeningsGroups { get; set; }

        /// <summary>
        /// Номера обычных отрезков
        /// </summary>
        public List<int> RegularSegments { get; set; } = new List<int>();

        /// <summary>
        /// Сетка на плане этажа
        /// </summary>
        public Grid Grid { get; set; }

        /// <summary>
        /// Версия описания комнат.
        /// </summary>
        public int Version { get; set; } = 2;
    }
}
