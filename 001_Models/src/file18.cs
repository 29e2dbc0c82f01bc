/*
 * Wraps a list of ModularMetric entries; the list stays null until it is assigned.
 */
using System.Collections.Generic;

namespace Models.Scenarios.Cost
{
    public sealed class AllModularMetric
    {
        public List<ModularMetric> AllModularMetrics { get; set; }
    }
}
