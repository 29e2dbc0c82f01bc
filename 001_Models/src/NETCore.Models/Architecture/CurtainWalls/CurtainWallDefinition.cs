/*
 * Describes one curtain wall on a level as a small graph. Points hold the vertices, and Edges pair
 * two integers each. The top and bottom contours are lists of integer lists. OtherObjects and
 * their descriptions carry additional grouped index lists and strings.
 */
using Models.Architecture.Common;
using System.Collections.Generic;

namespace Models.Architecture
{
    public sealed class CurtainWallDefinition
    {
        public int Id { get; set; }

        public int LevelId { get; set; }

        public List<Position> Points { get; set; }

        public List<Edge> Edges { get; set; }
        /// <summary>
        /// [contour_1, ... ,contour_n]
        /// contour_n = [segment_1_index, ... , segment_m_index]
        /// </summary>
        public List<List<int>> TopContour { get; set; }

        /// <summary>
        /// [contour_1, ... ,contour_n]
        /// contour_n = [segment_1_index, ... , segment_m_index]
        /// </summary>
        public List<List<int>> BottomContour { get; set; }

        public List<List<int>> OtherObjects { get; set; }

        public List<string> OtherObjectsDescriptions { get; set; }

        /// <summary>
        /// Holds two integer endpoints; no check is made that they fall within Points.
        /// </summary>
        public sealed class Edge
        {
            public int Start { get; set; }

            public int End { get; set; }
        }
    }
}
