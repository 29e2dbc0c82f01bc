using System.Collections.Generic;

namespace Models.FloorPlan
{
    /// <summary>
    /// Квадраты
    /// </summary>
    public sealed class Grid
    {
        /// <summary>
        /// Квадраты
        /// </summary>
        public List<Quad> Quads { get; set; }

        /// <summary>
        /// Связи между квадратами
        /// </summary>
        public List<GraphNode> Graph { get; set; }
    }
}
