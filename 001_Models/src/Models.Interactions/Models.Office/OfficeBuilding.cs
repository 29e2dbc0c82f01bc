/*
 * Office building shapes built on Building over lists of sections. A section is a contour with a
 * level count, and the extended section adds core polygons and a level height.
 */
using System.Collections.Generic;
using Models.Aggregate;
using Models.Building.Abstraction;

namespace Models.Building.Office
{
    public sealed class OfficeBuilding : Building<List<Section>>
    {
    }

    public sealed class OfficeBuildingExt : Building<List<SectionExt>>
    {
    }

    public sealed class OfficeBuildingBlocks
    {
        public List<Section> Blocks { get; set; }
    }

    public class Section
    {
        public Polygon Contour { get; set; }

        public int LevelsNumber { get; set; }
    }

    public sealed class SectionExt : Section
    {
        /// <summary>
        /// Starts empty, so a section without cores has an empty list, not null.
        /// </summary>
        public List<Polygon> Cores { get; set; } = new List<Polygon>();

        public double LevelHeight { get; set; }

    }
}
