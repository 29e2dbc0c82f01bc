/*
 * Wall load with a vector and separate top and bottom values.
 */
namespace Models.Loads
{
    public sealed class TrapeziodalLoad
    {
        public LocalVector Vector { get; set; }

        public double valueTop { get; set; }

        public double valueBot { get; set; }
    }
}
