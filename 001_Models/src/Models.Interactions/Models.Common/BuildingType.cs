/*
 * Exposes ModularResidential and FreeMassModular through a shared IReadOnlyList, which offers no
 * add or remove.
 */
using System.Collections.Generic;

namespace Models.Building
{
    public static class BuildingTypeExtensions
    {
	    public static IReadOnlyList<BuildingType> BuildingTypes = new List<BuildingType>()
	    {
		    BuildingType.ModularResidential,
			BuildingType.FreeMassModular
	    };
    }
}
