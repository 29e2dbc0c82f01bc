/*
 * Declares a polygon type with no members; WallGeometry keeps a list of these as Holes.
 */
namespace Models.Architecture.Common
{
    public sealed class PolygonDefinition
    {
    }
}
