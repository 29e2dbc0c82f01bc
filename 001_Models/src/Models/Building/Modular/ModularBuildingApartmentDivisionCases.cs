/*
 * Groups apartment divisions into cases, each inner list holding one alternative's divisions.
 */
using Models.Building.Modular;
using System.Collections.Generic;

namespace Models.Building.Modular
{
    public sealed class ModularBuildingApartmentDivisionCases
    {
        public List<List<SimpleApartmentDivision>> ApartmentDivisionCases { get; set; }
    }
}
