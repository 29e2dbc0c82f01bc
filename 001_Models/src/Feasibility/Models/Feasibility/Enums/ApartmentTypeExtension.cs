using System.Collections.Generic;

namespace Models.Feasibility
{
    /// <summary>
    /// Extension of enum ApartmentType
    /// </summary>
    public static class ApartmentTypeExtension
    {
        /// <summary>
        /// Get list of all apartment types
        /// </summary>
        public static IReadOnlyList<ApartmentType> AllApartmentTypes = new List<ApartmentType>()
        {
            ApartmentType.Studio,
            ApartmentType.OneBedTwoPersons,
            ApartmentType.TwoBedsThreePersons,
            ApartmentType.TwoBedsFourPersons,
            ApartmentType.ThreeBedsFivePersons,
            ApartmentType.ThreeBedsSixPersons
        };
    }
}
