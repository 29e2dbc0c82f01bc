/*
 * Residential building classes; Default is the first, zero-valued member.
 */
namespace Models.Building.Residential
{
    public enum ResidentialBuildingClass
    {
        Default, 
        EnSuites,
        Social,
        Standard,
        Premium
    }
}
