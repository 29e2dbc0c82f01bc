/*
 * Defines a roof region as a polygon plus parapet paths, each path a list of integers.
 */
using SpatialUtils;
using System.Collections.Generic;
using System.Linq;

namespace Models.Building.Modular
{
    public sealed class RoofArea : IDeepCopy<RoofArea>
    {
        public Polygon Contour { get; set; }
        public List<List<int>> ParapetPaths { get; set; } = new List<List<int>>();

        /// <summary>
        /// Rebuilds the polygon from copies of its outer contour and any holes. Contour and
        /// ParapetPaths must be non-null, while null Holes stay null.
        /// </summary>
        public RoofArea DeepCopy()
        {
            return new RoofArea()
            {
                Contour = new Polygon
                (
                    Contour.Contour.DeepCopy(),
                    Contour.Holes ?. Select(o => o.DeepCopy()).ToList()
                ),
                ParapetPaths = ParapetPaths.Select(l => l.Select(o => o).ToList()).ToList(),
            };
        }
    }
}
