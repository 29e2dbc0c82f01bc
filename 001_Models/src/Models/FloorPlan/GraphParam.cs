namespace Models.FloorPlan
{
    /// <summary>
    /// Параметры графа
    /// </summary>
    public sealed class GraphParam
    {
        /// <summary>
        ///Plot area (Площадь застройки)
        /// </summary>
        public double BlockArea { get; set; }

        /// <summary>
        /// Desired width
        /// </summary>
        public double Width { get; set; }
    }
}
