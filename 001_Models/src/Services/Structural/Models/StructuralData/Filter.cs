/*
 * Wraps a reinforcement filter in a structural filter object.
 */
namespace Models.Scenarios.StructuralData
{
    public sealed class StructuralFilter
    {
        public ReinforcementFilter ReinforcementFilter { get; set; }
    }
}
