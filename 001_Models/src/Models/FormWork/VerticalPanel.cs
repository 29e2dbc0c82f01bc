using System;
using System.Collections.Generic;
using Models.Architecture;
using Models.Architecture.Common;

namespace Models.FormWork
{
    /// <summary>
    /// Щит-стенка
    /// </summary>
    public sealed class VerticalPanel
    {
        /// <summary>
        /// Контур 
        /// </summary>
        public List<Position> Contour { get; set; }

        /// <summary>
        /// Вектор для описанного прямоугольника.
        /// </summary>
        public Position Vector { get; set; }
        
        /// <summary>
        /// Тип (например, 6 m2)
        /// </summary>
        public string Type { get; set; }
    }
}
