namespace Models.FloorPlan
{
    /// <summary>
    /// Соединение в графе
    /// </summary>
    public sealed class NodeConnection
    {
        /// <summary>
        /// Индекс квадрата, с которым есть соединение
        /// </summary>
        public int QuadIndex { get; set; }

        /// <summary>
        /// Нормальный узел (не узел внутренней сетки), или нет.
        /// True - нормальный
        /// </summary>
        public bool Regular { get; set; }
    }
}
