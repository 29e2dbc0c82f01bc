/*
 * Converts a cost per unit into a cost per another unit of the same kind, using tables that give
 * each unit's size relative to the table's entry of value 1. GetAmount picks the first table that
 * contains the source unit and scales the cost by the ratio of the two sizes. Combined tables are
 * built from the separate ones when the class is initialized. They are read in declaration order,
 * so they must stay below the tables they use.
 */
using Models.Scenarios.Cost;
using System.Collections.Generic;
using System.Linq;

namespace Models.Scenarios.ArchitecturalData
{
    public static class UnitsEnumExtension
    {
        /// <summary>
        /// The factor is table[to] / table[from]. For example, 10 per m2 converted to ft2 gives 10
        /// × 0.09290304 / 1 ≈ 0.929 per ft2. Tables are tried in order Areas, Lengths, Weights,
        /// Volumes, Quantities, Multiplies, Units, Energy. If the source unit is in no table, the
        /// factor stays 1 and CostPerUnit is returned unchanged. If the chosen table lacks the
        /// target unit, the lookup throws.
        /// </summary>
        public static decimal GetAmount(UnitCost from, UnitCost to)
        {
            decimal changeUnitValue = 1;
            if (Areas.ContainsKey(from.Unit))
            {
                changeUnitValue = (decimal)(Areas[to.Unit] / Areas[from.Unit]);
            }
            else if (Lengths.ContainsKey(from.Unit))
            {
                changeUnitValue = (decimal)(Lengths[to.Unit] / Lengths[from.Unit]);
            }
            else if (Weights.ContainsKey(from.Unit))
            {
                changeUnitValue = (decimal)(Weights[to.Unit] / Weights[from.Unit]);
            }
            else if (Volumes.ContainsKey(from.Unit))
            {
                changeUnitValue = (decimal)(Volumes[to.Unit] / Volumes[from.Unit]);
            }
            else if (Quantities.ContainsKey(from.Unit) && Quantities.ContainsKey(to.Unit))
            {
                changeUnitValue = (decimal)(Quantities[to.Unit] / Quantities[from.Unit]);
            }
            else if (Multiplies.ContainsKey(from.Unit))
            {
                changeUnitValue = (decimal)(Multiplies[to.Unit] / Multiplies[from.Unit]);
            }
            else if (Units.ContainsKey(from.Unit))
            {
                changeUnitValue = (decimal)(Units[to.Unit] / Units[from.Unit]);
            }
            else if (Energy.ContainsKey(from.Unit))
            {
                changeUnitValue = (decimal)(Energy[to.Unit] / Energy[from.Unit]);
            }

            // The factor is computed in float and then cast to decimal, so it carries float
            // precision into the decimal result.
            return from.CostPerUnit * changeUnitValue;
        }

        public static IReadOnlyDictionary<UnitsEnum, float> Lengths = new Dictionary<UnitsEnum, float>
        {
            { UnitsEnum.m, 1f },
            { UnitsEnum.cm, 0.01f },
            { UnitsEnum.mm, 0.001f },
            { UnitsEnum.ft, 0.3048f },
            { UnitsEnum.inch, 0.0254f }
        };

        public static IReadOnlyDictionary<UnitsEnum, float> Volumes = new Dictionary<UnitsEnum, float>
        {
            { UnitsEnum.m3, 1f },
            { UnitsEnum.cm3, 0.000001f },
            { UnitsEnum.mm3, 0.000000001f },
            { UnitsEnum.ft3, 0.028316846f },
            { UnitsEnum.inch3, 0.0000163871f }
        };

        public static IReadOnlyDictionary<UnitsEnum, float> Weights = new Dictionary<UnitsEnum, float>
        {
            { UnitsEnum.kg, 1f },
            { UnitsEnum.mton, 1000f },
            { UnitsEnum.lb, 0.453592f },
            { UnitsEnum.iton, 1016.0461f },
            { UnitsEnum.uston, 907.184f }
        };

        /// <summary>
        /// All three units have size 1, so converting between them leaves the cost unchanged.
        /// </summary>
        public static IReadOnlyDictionary<UnitsEnum, float> Quantities = new Dictionary<UnitsEnum, float>
        {
            { UnitsEnum.nr, 1f },
            { UnitsEnum.item, 1f },
            { UnitsEnum.qty, 1f }
        };

        /// <summary>
        /// nr is in both this table and Quantities, which lets a cost move between a count and a
        /// percentage.
        /// </summary>
        public static IReadOnlyDictionary<UnitsEnum, float> Multiplies = new Dictionary<UnitsEnum, float>
        {
            { UnitsEnum.pct, 0.01f },
            { UnitsEnum.nr, 1f }

        };

        public static IReadOnlyDictionary<UnitsEnum, float> Energy = new Dictionary<UnitsEnum, float>
        {
            { UnitsEnum.kW, 1f }

        };

        public static IReadOnlyDictionary<UnitsEnum, float> Areas = new Dictionary<UnitsEnum, float>
        {
            { UnitsEnum.m2, 1f },
            { UnitsEnum.cm2, 0.0001f },
            { UnitsEnum.mm2, 0.000001f },
            { UnitsEnum.ft2, 0.09290304f },
            { UnitsEnum.inch2,0.00064516f}
        };

        /// <summary>
        /// The same dictionary as Quantities, not a copy, so this initializer must stay after
        /// Quantities or it would read null.
        /// </summary>
        public static IReadOnlyDictionary<UnitsEnum, float> Units = Quantities;

        /// <summary>
        /// Weights is not concatenated, so weight units are missing here. For a key found in
        /// several tables, such as nr in Quantities and Multiplies, GroupBy keeps the first value
        /// in concat order.
        /// </summary>
        public static IReadOnlyDictionary<UnitsEnum, float> AllUnits = new Dictionary<UnitsEnum, float>()
            .Concat(Lengths)
            .Concat(Areas)
            .Concat(Volumes)
            .Concat(Quantities)
            .Concat(Multiplies)
            .Concat(Energy)
            .GroupBy(d => d.Key)
            .ToDictionary(d => d.Key, d => d.First().Value);

        /// <summary>
        /// Each entry is a new mutable Dictionary, so changes made to it do not reach the source
        /// tables. Multiplies has no category here.
        /// </summary>
        public static IReadOnlyDictionary<MetricType, Dictionary<UnitsEnum, float>> AllUnitsByCategory = new Dictionary<MetricType, Dictionary<UnitsEnum, float>>
        {
            { MetricType.Length, Lengths.ToDictionary( o=>o.Key, v=>v.Value) },
            { MetricType.Area, Areas.ToDictionary( o=>o.Key, v=>v.Value) },
            { MetricType.Volume, Volumes.ToDictionary( o=>o.Key, v=>v.Value) },
            { MetricType.Weights, Weights.ToDictionary( o=>o.Key, v=>v.Value) },
            { MetricType.Energy, Energy.ToDictionary( o=>o.Key, v=>v.Value) },
            { MetricType.Quantities, Quantities.ToDictionary( o=>o.Key, v=>v.Value) }
        };
    }
}
