using System;
using System.Collections.Generic;
using Models.Architecture;
using Models.Architecture.Common;

namespace Models.FormWork
{
    /// <summary>
    /// Щит угловой
    /// </summary>
    public sealed class CornerVerticalPanel
    {
        /// <summary>
        /// Контур 
        /// </summary>
        public List<Position> Contour1 { get; set; }
        /// <summary>
        /// Контур 2
        /// </summary>
        public List<Position> Contour2 { get; set; }
        /// <summary>
        /// Вектор для описанного прямоугольника для первого контура.
        /// </summary>
        public Position Vector1 { get; set; }
        /// <summary>
        /// Вектор для описанного прямоугольника для второго контура.
        /// </summary>
        public Position Vector2 { get; set; }
        /// <summary>
        /// Тип (например, 6 m2)
        /// </summary>
        public string Type { get; set; }
    }
}
