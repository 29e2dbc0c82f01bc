/*
 * Looks up currency symbols in one table, from enum to symbol and from symbol back to enum.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.Scenarios.Cost
{
    public static class MoneyExtensions
    {
        private static readonly Dictionary<MoneyEnum, string> moniesNamesDict = new Dictionary<MoneyEnum, string>
        { { MoneyEnum.Unknown, ""}, { MoneyEnum.USD, "$"}, { MoneyEnum.GBP, "£"}, { MoneyEnum.EUR, "€"}};

        /// <summary>
        /// An unmatched symbol gives the default MoneyEnum value.
        /// </summary>
        public static MoneyEnum GetUnitsEnum(string unit) => moniesNamesDict.FirstOrDefault(p => p.Value.Equals(unit)).Key;

        public static string GetValueUnit(MoneyEnum unit)
        {
            var m = "";
            // On a miss, TryGetValue sets m to null, so an enum missing from the table yields
            // null.
            moniesNamesDict.TryGetValue(unit, out m);
            return m;
        }

        public static IReadOnlyList<MoneyEnum> GetMoneyList() => moniesNamesDict.Keys.Where(o => o != MoneyEnum.Unknown).ToList();
    }
}
