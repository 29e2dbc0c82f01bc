namespace Models.FloorPlan.Initial
{
    /// <summary>
    /// Отрезок на плане секции
    /// </summary>
    public sealed class Edge: IDeepCopy<Edge>
    {
        /// <summary>
        /// Начальная точка отрезка, индексируемая с 0
        /// </summary>
        public int Beg { get; set; }

        /// <summary>
        /// Конечная точка отрезка, индексируемая с 0
        /// </summary>
        public int End { get; set; }

        /// <summary>
        /// Both fields are ints, so the copy shares no state with this edge.
        /// </summary>
        public Edge DeepCopy()
        {
            return new Edge
            {
                Beg = this.Beg,
                End = this.End
            };
        }
    }
}
