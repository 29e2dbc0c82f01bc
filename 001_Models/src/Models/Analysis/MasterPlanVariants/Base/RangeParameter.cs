/*
 * Holds a minimum and a maximum double; nothing here checks that MinValue is not above MaxValue.
 */
namespace Models.MasterPlan
{
    public sealed class RangeParameter
    {
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
    }
}
