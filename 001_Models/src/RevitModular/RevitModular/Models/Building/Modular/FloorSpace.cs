/*
 * Floor space helpers: one copies a space so the copy has its own list of module IDs, and one sums
 * a roof's parapet length over its contour edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.Building.Modular
{
    public static class FloorSpaceExtensions
    {
        /// <summary>
        /// Get copy
        /// </summary>
        public static FloorSpace CreateFloorSpace(this FloorSpace floorSpace)
        {
            if (floorSpace == null)
                throw new ArgumentNullException(nameof(floorSpace));

            return new FloorSpace
            {
                Type        = floorSpace.Type,
                ModularIDs  = floorSpace.ModularIDs != null ? new List<int>(floorSpace.ModularIDs) : null,
                Area        = floorSpace.Area
            };
        }

        public static double ParapetLength(this RoofArea roofArea)
        {
            if (roofArea == null)
                throw new ArgumentNullException(nameof(roofArea));

            var leng = 0.0;

            // Each parapet path holds indices into the contour's LinesNotClockwise. For example, a
            // path [0, 2] over edges of length 5 and 3 adds 8; with no paths the result is 0.
            if (roofArea.ParapetPaths != null)
                foreach (var p in roofArea.ParapetPaths)
                    leng += p.Select(l => roofArea.Contour.Contour.LinesNotClockwise[l].Length).Sum();

            return leng;
        }
    }
}
