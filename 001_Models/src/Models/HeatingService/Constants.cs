/*
 * Tolerance used when comparing heating-service point coordinates.
 */
namespace Models.HeatingService
{
    public struct Constants
    {
        public static double PRECISION = 0.00001;
    }
}
