/*
 * Describes buildings in a master plan. BuildingBlock is one block with its contour, height and
 * floor count under a building id, and BuildingLayout groups block layouts under one id.
 */
using System.Collections.Generic;

namespace Models.MasterPlan
{
    public sealed class BuildingBlock
    {
        public int BuildingId { get; set; }

        public Aggregate.Polygon Contour { get; set; }

        /// <summary>
        /// Высота строения
        /// </summary>
        public double BlockHeight { get; set; }

        /// <summary>
        /// Количество этажей в строении
        /// </summary>
        public int LevelNumber { get; set; }
    }

    public sealed class BuildingLayout
    {
        public int Id { get; set; }

        public List<BlockLayout> Layouts { get; set; }
    }
}
