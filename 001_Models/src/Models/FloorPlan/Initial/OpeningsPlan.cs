using System.Collections.Generic;
using Models.Aggregate;

namespace Models.FloorPlan.Initial
{
    /// <summary>
    /// План проёмов с изнутри.
    /// </summary>
    public sealed class OpeningsPlan
    {
        /// <summary>
        /// Точки для отрезков
        /// </summary>
        public List<Point> Points { get; set; }

        /// <summary>
        /// Часть отрезков разбитых по комнатам, индексируемые с 0
        /// </summary>
        public List<Edge> Edges { get; set; }

        /// <summary>
        /// Окна изнутри (нормализованные значения в пределах одного отрезка)
        /// </summary>
        public List<Pos> Windows { get; set; }

        /// <summary>
        /// Проёмы изнутри (нормализованные значения в пределах одного отрезка)
        /// </summary>
        public List<Pos> Doors { get; set; }

        /// <summary>
        /// Двери по лифту (нормализованные значения в пределах одного отрезка)
        /// </summary>
        public List<Pos> LiftDoors { get; set; }

        /// <summary>
        /// Двери по лестнице (нормализованные значения в пределах одного отрезка)
        /// </summary>
        public List<Pos> StairDoors { get; set; }

        /// <summary>
        /// Окна первого этажа (нормализованные значения в пределах одного отрезка)
        /// </summary>
        public List<Pos> GroundFloorWindows { get; set; }
    }
}
