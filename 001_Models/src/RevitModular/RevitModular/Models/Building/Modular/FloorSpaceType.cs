/*
 * Groups floor space types into named sets and answers questions about them. Apartment types form
 * one list and hospital room types another. HospitalFloorSpaces maps each hospital department type
 * to the room types it can hold, so its values are drawn from the hospital list. Free-mass types
 * are kept in a separate list. IsApartment tests membership in the apartment list, and GetBeds
 * turns an apartment type into a bed count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.Building.Modular
{
    public static class FloorSpaceTypeExtensions
    {
        /// <summary>
        /// The list includes the studio type, so IsApartment is true for studios as well.
        /// </summary>
        public static IReadOnlyList<FloorSpaceType> FloorSpaceApartmenets = new List<FloorSpaceType>
        {
            FloorSpaceType.OneBedApartment,
            FloorSpaceType.TwoBedApartment,
            FloorSpaceType.ThreeBedApartment,
            FloorSpaceType.StudioBedApartment
        };

        public static IReadOnlyList<FloorSpaceType> FloorSpaceHospitals = new List<FloorSpaceType>
        {
            FloorSpaceType.Room1CU,
            FloorSpaceType.Room1P,
            FloorSpaceType.Room2P,
            FloorSpaceType.CommonRoom,
            FloorSpaceType.DiagnosticUnit,
            FloorSpaceType.SurgeryUnit,
            FloorSpaceType.Laboratory,
            FloorSpaceType.PetUnit
        };

        /// <summary>
        /// Ward is the only department with several room types; every other department maps to
        /// exactly one unit type.
        /// </summary>
        public static IReadOnlyDictionary<FloorSpaceType, List<FloorSpaceType>> HospitalFloorSpaces = new Dictionary<FloorSpaceType, List<FloorSpaceType>>
        {
            {
                FloorSpaceType.Ward,
                new List<FloorSpaceType>
                {
                    FloorSpaceType.Room1CU,
                    FloorSpaceType.Room1P,
                    FloorSpaceType.Room2P,
                    FloorSpaceType.CommonRoom
                }
            },
            {
                FloorSpaceType.Diagnosys,
                new List<FloorSpaceType>
                {
                    FloorSpaceType.DiagnosticUnit
                }
            },
            {
                FloorSpaceType.Surgery,
                new List<FloorSpaceType>
                {
                    FloorSpaceType.SurgeryUnit
                }
            },
            {
                FloorSpaceType.Labs,
                new List<FloorSpaceType>
                {
                    FloorSpaceType.Laboratory
                }
            },
            {
                FloorSpaceType.Pet,
                new List<FloorSpaceType>
                {
                    FloorSpaceType.PetUnit
                }
            }
        };

        public static IReadOnlyList<FloorSpaceType> FreeMassFloorSpaces = new List<FloorSpaceType>
        {
            FloorSpaceType.Parking,
            FloorSpaceType.SocialAmenity,
            FloorSpaceType.Retail,
            FloorSpaceType.Commercial,
            FloorSpaceType.Storage,
            FloorSpaceType.Utility,
            FloorSpaceType.Circulation
        };

        public static bool IsApartment(this FloorSpaceType floorSpaceType)
        {
            // Membership is a linear scan of the four-entry apartment list.
            return FloorSpaceApartmenets.Contains(floorSpaceType);
        }

        public static int GetBeds(this FloorSpaceType floorSpaceType)
        {
            var res = 0;

            // A studio counts as one bed, the same as a one-bed. Any type outside the four
            // apartment types, including hospital and free-mass types, returns 0.
            switch (floorSpaceType)
            {
                case FloorSpaceType.OneBedApartment:
                case FloorSpaceType.StudioBedApartment:
                    res = 1;
                    break;
                case FloorSpaceType.TwoBedApartment:
                    res = 2;
                    break;
                case FloorSpaceType.ThreeBedApartment:
                    res = 3;
                    break;
            }

            return res;
        }
    }
}
