/*
 * Horizontal wall anchor: middle, left or right, defaulting to Middle.
 */
namespace Models.Externals.Revit
{
    public enum WallBinding
    {
        Middle, 
        Left,
        Right
    }
}
