/*
 * Single stair kind, MetalStair, which is also the default.
 */
namespace Models.Externals.Revit
{
    public enum StairType
    {
        MetalStair
    }
}
