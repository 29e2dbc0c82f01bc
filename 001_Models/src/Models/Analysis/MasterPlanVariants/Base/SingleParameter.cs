/*
 * Wraps one double so a setting is an object rather than a bare number.
 */
namespace Models.MasterPlan
{
    public sealed class SingleParameter
    {
        public double Value { get; set; }
    }
}
