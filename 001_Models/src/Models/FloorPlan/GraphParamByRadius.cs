namespace Models.FloorPlan
{
    /// <summary>
    /// Параметры для получения графа по радиусу
    /// </summary>
    public sealed class GraphParamByRadius
    {
        /// <summary>
        /// Площадь блока
        /// </summary>
        public double BlockArea { get; set; }

        /// <summary>
        /// Радиус захвата других этажей
        /// </summary>
        public int Radius { get; set; }

        /// <summary>
        /// Размер клетки
        /// </summary>
        public double Cell { get; set; }
    }
}
