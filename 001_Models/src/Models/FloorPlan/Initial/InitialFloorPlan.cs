using System.Collections.Generic;
using Models.Aggregate;

namespace Models.FloorPlan.Initial
{
    /// <summary>
    /// План этажа с изнутри.
    /// </summary>
    public sealed class InitialFloorPlan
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
        /// Список контуров комнат
        /// </summary>
        public List<List<int>> EdgeRangeRooms { get; set; }

        /// <summary>
        /// Список типов помещений
        /// </summary>
        public List<string> TypeRangeRooms { get; set; }

        /// <summary>
        /// Окна, двери, проёмы, балконы изнутри (нормализованные значения в пределах одного отрезка)
        /// </summary>
        public PosInfo InnerOpenings { get; set; }

        /// <summary>
        /// Окна, двери, проёмы, балконы снаружи (нормализованные значения в пределах одного отрезка)
        /// </summary>
        public PosInfo OuterOpenings { get; set; }
    }

    /// <summary>
    /// Инфа про Добавленные отввстия
    /// </summary>
    public sealed class PosInfo
    {
        /// <summary>
        /// Группы отрезков
        /// </summary>
        public List<List<Pos>> PosGroupRange { get; set; }

        /// <summary>
        /// Типы групп
        /// </summary>
        public List<string> TypeRange { get; set; }
    }

    /// <summary>
    ///  Положение проёма в одной паре координат среди двух заданных
    /// </summary>
    public sealed class Pos
    {
        /// <summary>
        /// Начальная позиция
        /// </summary>
        public double PosMin { get; set; }

        /// <summary>
        /// Конечная позиция
        /// </summary>
        public double PosMax { get; set; }

        /// <summary>
        /// Номер отрезка, проёма, лестницы, лифта и т.д.
        /// </summary>
        public int IdEdge { get; set; }
    }
}
