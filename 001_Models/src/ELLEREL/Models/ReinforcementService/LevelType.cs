/*
 * Reinforcement layer levels from bottom to top; Unknown is the default.
 */
namespace Models.ReinforcementService
{
    public enum LevelType
    {
        Unknown,
        BOTTOM,
        C_BOTTOM,
        MIDDLE,
        TOP
    }
}
