/*
 * Holds a list of apartments and can deep-copy it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.Building.Modular
{
    public class SimpleApartmentDivision : IDeepCopy<SimpleApartmentDivision>
    {
        public List<Apartment> Apartments { get; set; }

        /// <summary>
        /// Apartments must be non-null; each apartment is copied by its own DeepCopy.
        /// </summary>
        public SimpleApartmentDivision DeepCopy()
        {
            return new SimpleApartmentDivision()
            {
                Apartments = Apartments.Select(o => o.DeepCopy()).ToList(),
            };
        }
    }
}
