/*
 * Wall kinds: CLT, plus Unknown as the zero default.
 */
namespace Models.Building
{
    public enum WallType
    {
        Unknown,
        CLT
    }
}
