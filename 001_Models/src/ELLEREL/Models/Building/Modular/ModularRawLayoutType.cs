/*
 * Raw layout shapes such as square and L forms; Unknown is the default.
 */
namespace Models.Building.Modular
{
    public enum ModularRawLayoutType
    {
        Unknown,
        Square,
        DoubleL,
        SingleL,
        DoubleAccess,
        SingleAccess,
        Custom,
        FreeMass
    }
}
