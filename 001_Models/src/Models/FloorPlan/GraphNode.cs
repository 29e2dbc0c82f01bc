namespace Models.FloorPlan
{
    /// <summary>
    /// Узел графа
    /// </summary>
    public sealed class GraphNode
    {
        /// <summary>
        /// Левое соединение
        /// </summary>
        public NodeConnection Left { get; set; }

        /// <summary>
        /// Верхнее соединение
        /// </summary>
        public NodeConnection Top { get; set; }

        /// <summary>
        /// Нижнее соединение
        /// </summary>
        public NodeConnection Bottom { get; set; }

        /// <summary>
        /// Правое соединение
        /// </summary>
        public NodeConnection Right { get; set; }
    }
}
