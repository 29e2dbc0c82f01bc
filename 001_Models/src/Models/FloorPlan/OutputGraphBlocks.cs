using System.Collections.Generic;
using MathNet.Spatial.Euclidean;
using Models.Aggregate;
using Point = System.Drawing.Point;

namespace Models.FloorPlan
{
    /// <summary>
    /// Выходная модель для графов
    /// </summary>
    public sealed class OutputGraphBlocks
    {
        /// <summary>
        /// Отревки
        /// </summary>
        public List<Line2D> Graph { get; set; }

        /// <summary>
        /// Контура блоков
        /// </summary>
        public List<List<Line2D>> ContoursBloks { get; set; }

        /// <summary>
        /// Сетка
        /// </summary>
        public List<GridByBlock> Grids { get; set; }
    }
}
