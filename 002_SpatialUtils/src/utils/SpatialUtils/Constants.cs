/*
 * Shared constants: a METER scale and a comparison tolerance.
 */
namespace SpatialUtils
{
    public sealed class Constants
    {
        public const int METER = 1000;
        public const double EPSILON = 1E-5;
    }
}
