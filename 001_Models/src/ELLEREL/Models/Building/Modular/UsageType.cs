/*
 * Usage states waiting, moving or living, with Unknown as the default.
 */
namespace Models.Building.Modular
{
    public enum UsageType
    {
        Unknown,
        Waiting,
        Moving,
        Living
    }
}
