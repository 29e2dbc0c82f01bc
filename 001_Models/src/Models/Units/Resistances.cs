/*
 * Units valued in pascals: MPa to kPa is 1000000 / 1000 = 1000.
 */
namespace Models.Units
{
    public enum Resistances
    {
        Unknown,
        Pa = 1,
        kPa = 1000,
        MPa = 1000000,
    }
}
