/*
 * Reuses Point's X, Y and Z as a vector type for loads.
 */
namespace Models.Loads
{
    public sealed class LocalVector : Point
    {
    }
}
