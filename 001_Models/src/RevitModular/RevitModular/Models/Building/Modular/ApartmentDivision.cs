/*
 * Holds the pod settings used when generating apartments and works out how many pods each
 * apartment type needs. The constructor rejects a negative extra-pod count. GetNumPods adds that
 * extra count to the bedroom count of the one-, two- and three-bed types.
 */
using System;

namespace Models.Building.Modular
{
    /// <summary>
    /// Apartment division for modular generator 
    /// </summary>
    public sealed class ApartmentDivision : SimpleApartmentDivision
    {
        public int AdditionalPods { get; set; }

        public ApartmentDivision(int additionalPods = 1)
        {
            if (additionalPods < 0)
                throw new ArgumentOutOfRangeException(nameof(additionalPods));

            AdditionalPods = additionalPods;
        }
    }

    public static class ApartmentDivisionExtensions
    {
        /// <summary>
        /// Number of pods 
        /// </summary>
        public static int GetNumPods(this ApartmentDivision apartmentDivision, FloorSpaceType floorSpaceType)
        {
            if (apartmentDivision == null)
                throw new ArgumentNullException(nameof(apartmentDivision));
            if (apartmentDivision.Apartments == null)
                throw new ArgumentNullException(nameof(apartmentDivision.Apartments));

            var num = 0;

            // Example: with AdditionalPods = 1, a one-bed gives 2, a two-bed gives 3 and a
            // three-bed gives 4. Studio and every other type fall through and return 0.
            switch (floorSpaceType)
            {
                case FloorSpaceType.OneBedApartment:
                    num = apartmentDivision.AdditionalPods + 1;
                    break;
                case FloorSpaceType.TwoBedApartment:
                    num = apartmentDivision.AdditionalPods + 2;
                    break;
                case FloorSpaceType.ThreeBedApartment:
                    num = apartmentDivision.AdditionalPods + 3;
                    break;
            }

            return num;
        }
    }
}
