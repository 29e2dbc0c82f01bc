/*
 * PRECISION is const, so callers embed its value and must be rebuilt when it changes.
 */
namespace Models.Building.Modular
{
    public static class Constants
    {
        public const int PRECISION = 4;
    }
}
