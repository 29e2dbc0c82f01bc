/*
 * Holds raw unit geometry as four lists: points, edges, integer groups and type strings. DeepCopy
 * rebuilds all four lists.
 */
using Models.Aggregate;
using Models.FloorPlan.Initial;
using System.Collections.Generic;
using System.Linq;

namespace Models.Building.Modular
{
    public sealed class ModularRawItem:IDeepCopy<ModularRawItem>
    {
        public List<Point> PointRanges { get; set; }
        public List<Edge> EdgeRanges { get; set; }
        public List<List<int>> GroupRanges { get; set; }
        public List<string> TypeRanges { get; set; }

        /// <summary>
        /// A null list stays null. Points and edges are copied through their own DeepCopy; groups
        /// and strings go into new lists. A null point, edge or inner group inside a non-null list
        /// would throw.
        /// </summary>
        public ModularRawItem DeepCopy()
        {
            return new ModularRawItem()
            {
                PointRanges=PointRanges?.Select(o=>o.DeepCopy()).ToList(),
                EdgeRanges = EdgeRanges?.Select(o => o.DeepCopy()).ToList(),
                GroupRanges = GroupRanges?.Select(o => o.Select(j => j).ToList()).ToList(),
                TypeRanges = TypeRanges?.Select(o => o).ToList(),
            };
        }
    }
}
