/*
 * Stores three washer dimensions that cannot change after construction, since the setters are
 * private; the empty constructor leaves all three at zero.
 */
namespace Models.SteelService.Joints
{
    public sealed class WasherGeometry
    {
        public WasherGeometry() { }

        public WasherGeometry(double _d1, double _d2, double _s)
        {
            d1 = _d1;
            d2 = _d2;
            s = _s;
        }

        public double d1 { get; private set; }

        public double d2 { get; private set; }

        public double s { get; private set; }
    }
}
