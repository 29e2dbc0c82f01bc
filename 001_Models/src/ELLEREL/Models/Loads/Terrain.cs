/*
 * Terrain kinds, Town or Country; Town is the zero default.
 */
namespace Models.Loads
{
    public enum Terrain
    {
        Town,
        Country
    }
}
