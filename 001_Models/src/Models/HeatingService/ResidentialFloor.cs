/*
 * Residential floor: the inherited Floor data plus its apartments.
 */
using System.Collections.Generic;

namespace Models.HeatingService
{
    public sealed class ResidentialFloor : Floor
    {
        public List<Apartment> Apartments { get; set; }
    }
}
