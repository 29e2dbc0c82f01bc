/*
 * Extension methods for modular floor layouts. They push a level and height onto a floor and its
 * modulars, count the spaces of a given type, and copy a Revit-bound floor's structural
 * collections into a Level. They also rewrite each space's module references from local space ids
 * to module ids. Both CalculateFlats overloads work the same way on their two layout types and
 * return 0 for a null layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Models.FramePlan;
using Models.ReinforcementService;

namespace Models.Building.Modular
{
    /// <summary>
    /// Modular floor layout extensions.
    /// </summary>
    public static class ModularFloorLayoutExtensions
    {
        /// <summary>
        /// The empty value.
        /// </summary>
        private const int EmptyValue = 0;

        /// <summary>
        /// Updates the level and height.
        /// </summary>
        /// <param name="modularFloorLayout">Modular floor layout.</param>
        /// <param name="level">Level.</param>
        /// <param name="height">Height.</param>
        public static void UpdateLevelAndHeight(this ModularFloorLayout modularFloorLayout, double level, double height)
        {
            if (modularFloorLayout == null)
            {
                throw new ArgumentNullException(nameof(modularFloorLayout));
            }

            if (modularFloorLayout.Modulars == null)
            {
                throw new ArgumentNullException(nameof(modularFloorLayout.Modulars));
            }

            // Height is written both to the floor and to every modular in Modulars, which keeps
            // them equal; a null entry in Modulars would throw inside the loop.
            modularFloorLayout.Height = height;
            modularFloorLayout.Level = level;
            foreach (var pod in modularFloorLayout.Modulars)
            {
                pod.Height = height;
            }
        }

        /// <summary>
        /// Calculates the flats.
        /// </summary>
        /// <returns>Count of flats.</returns>
        /// <param name="floorLayout">Floor layout.</param>
        /// <param name="type">Type.</param>
        public static int CalculateFlats(this ModularFloorLayout floorLayout, FloorSpaceType type)
        {
            // A null layout yields EmptyValue (0) instead of throwing, but a non-null layout whose
            // Spaces is null still throws in Where.
            var res = EmptyValue;
            if(floorLayout != null)
            {
                res = floorLayout.Spaces.Where(o => o.Type == type).Count();
            }
            return res;
        }

        /// <summary>
        /// Calculates the flats.
        /// </summary>
        /// <returns>Count of flats.</returns>
        /// <param name="floorLayout">Floor layout to revit.</param>
        /// <param name="type">Type.</param>
        public static int CalculateFlats(this ModularFloorLayoutToRevit floorLayout, FloorSpaceType type)
        {
            // Same counting as the ModularFloorLayout overload, applied to the Revit-bound
            // layout's Spaces.
            var res = EmptyValue;
            if(floorLayout != null)
            {
                res = floorLayout.Spaces.Where(o => o.Type == type).Count();
            }
            return res;
        }

        /// <summary>
        /// Converts ModularFloorLayoutToRevit to level object .
        /// </summary>
        /// <param name="modularFloorLayout">Modular floor layout.</param>
        /// <returns>Level object.</returns>
        public static Level ConvertToLevel(this ModularFloorLayoutToRevit modularFloorLayout)
        {
            if (modularFloorLayout == null)
            {
                throw new ArgumentNullException(nameof(modularFloorLayout));
            }

            // The Level's Elevation takes the floor's Level value and StairFlights takes Stairs;
            // the remaining members copy across under the same names.
            return new Level
            {
                Elevation = modularFloorLayout.Level,
                Elevations = modularFloorLayout.Elevations,
                Columns = modularFloorLayout.Columns,
                Slabs = modularFloorLayout.Slabs,
                Walls = modularFloorLayout.Walls,
                StairFlights = modularFloorLayout.Stairs
            };
        }

        /// <summary>
        /// Converts the local module id to global identifier.
        /// </summary>
        /// <param name="floor">Modular floor layout.</param>
        public static void ConvertLocalModuleIdToGlobalId(this ModularFloorLayoutToRevit floor)
        {
            if (floor == null)
            {
                throw new ArgumentNullException(nameof(floor));
            }

            if (floor.Modulars == null)
            {
                throw new ArgumentNullException(nameof(floor.Modulars));
            }

            if (floor.Spaces == null)
            {
                throw new ArgumentNullException(nameof(floor.Spaces));
            }

            // On entry each space's ModularIDs hold SpaceId values, and on exit they hold module
            // Id values; for each entry, the first modular whose SpaceId matches supplies its Id.
            foreach (var floorSpace in floor.Spaces)
            {
                var tmpIds = new List<int>();
                foreach (var curInd in floorSpace.ModularIDs)
                {
                    var modul = floor.Modulars.FirstOrDefault(o => o.SpaceId == curInd);
                    // IDs with no matching modular are dropped. For example, ModularIDs [3, 7]
                    // become [41] when the only match is SpaceId 3 on a modular with Id 41.
                    if (modul != null)
                    {
                        tmpIds.Add(modul.Id);
                    }
                }
                // The list is replaced rather than edited in place. Calling the method a second
                // time would look up the new Id values as if they were SpaceId values.
                floorSpace.ModularIDs = tmpIds;
            }
        }
    }
}
