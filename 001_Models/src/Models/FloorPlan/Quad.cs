namespace Models.FloorPlan
{
    /// <summary>
    /// Квадрат
    /// </summary>
    public sealed class Quad
    {
        //   Top
        //   |--- |
        // Left | Right
        //   |--- |
        //  Bottom
        // Номер отрезков (с точки отсчета slab.points[n], где slab - соответствующий кусок сетки)
        /// <summary>
        /// Левый отрезок
        /// </summary>
        public int Left { get; set; }
        /// <summary>
        /// Верхний отрезок
        /// </summary>
        public int Top { get; set; }
        /// <summary>
        /// Нижний отрезок
        /// </summary>
        public int Bottom { get; set; }
        /// <summary>
        /// Правый отрезок
        /// </summary>
        public int Right { get; set; }
    }
}
