/*
 * Building kinds in this namespace; the default value is CaltaRaParking.
 */
namespace Models.Externals.Revit
{
    public enum BuildingType
    {
        CaltaRaParking,
        NorratecResidential,
        Massing
    }
}
