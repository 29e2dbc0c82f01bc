/*
 * Classifies space types: six apartment types, Studio through FiveBed, map to bedroom counts, and
 * any other type is not an apartment.
 */
using System;
using System.Collections.Generic;

namespace Models.MixuseBuilding
{
    public static class SpaceTypeTools
    {
        private static readonly List<SpaceType> packTypes = new List<SpaceType>()
        {
            SpaceType.Studio,SpaceType.OneBed,SpaceType.TwoBed,SpaceType.ThreeBed,SpaceType.FourBed,SpaceType.FiveBed
        };
        /// <summary>
        /// Linear search of the six-item list, so only those six types count as apartments.
        /// </summary>
        public static bool IsApartment(SpaceType type)
        {
            return packTypes.Contains(type);   
        }
        /// <summary>
        /// Studio gives 0 and OneBed gives 1, so 0 still means an apartment; -1 marks every other
        /// type, which are exactly the cases where IsApartment returns false.
        /// </summary>
        public static int GetCountRoom(SpaceType type)
        {
            switch (type)
            {
                case SpaceType.Studio:
                    return 0;
                case SpaceType.OneBed:
                    return 1;
                case SpaceType.TwoBed:
                    return 2;
                case SpaceType.ThreeBed:
                    return 3;
                case SpaceType.FourBed:
                    return 4;
                case SpaceType.FiveBed:
                    return 5;
                default:
                    return -1;
            }

        }

    }
}
