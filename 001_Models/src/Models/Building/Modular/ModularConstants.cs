/*
 * ZEROLIMIT is a static field of 0.0001 rather than a const, so assigning it changes the value for
 * every reader.
 */
namespace Models.Building.Modular
{
    public static class ModularConstants
    {
        public static double ZEROLIMIT = 0.0001;
    }
}
