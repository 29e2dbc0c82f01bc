/*
 * Pairs a MetricType with its metric list and unit factor table;
 * ModularMetricTypeExtension.ProduceFromType builds it from shared static lists.
 */
using System.Collections.Generic;
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.Cost
{
    public sealed class ModularUnitsSet
    {
        public MetricType Type { get; set; }

        public IReadOnlyList<ModularMetricType> Metrics { get; set; }

        public IReadOnlyDictionary<UnitsEnum, float> Units { get; set; }
    }
}
