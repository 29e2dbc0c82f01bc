using System.Collections.Generic;
using MathNet.Spatial;
using MathNet.Spatial.Euclidean;

namespace Models.FloorPlan
{
    /// <summary>
    /// Описание графа
    /// </summary>
    public sealed class InputGraph
    {
        /// <summary>
        /// Отрезки
        /// </summary>
        public List<Line2D> Graph { get; set; }

        /// <summary>
        /// Параметры графа
        /// </summary>
        public GraphParam GraphParam { get; set; }
    }

    
}
