/*
 * Wraps one bool so flag settings share the Value shape of the other parameters.
 */
namespace Models.MasterPlan
{
    public sealed class BooleanParameter
    {
        public bool Value { get; set; }
    }
}
