/*
 * Pairs a double value with the X1/Y1/X2/Y2 Location of this namespace.
 */
using Models.Aggregate;

namespace Models.Calculation
{
    public sealed class Cluster
    {
        public double Value { get; set; }
        public Location Location { get; set; }
    }
}
