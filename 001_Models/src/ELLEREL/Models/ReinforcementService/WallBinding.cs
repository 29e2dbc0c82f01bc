/*
 * Wall anchor middle, left or right; Middle is the zero default.
 */
namespace Models.ReinforcementService
{
    public enum WallBinding
    {
        Middle,
        Left,
        Right
    }
}
