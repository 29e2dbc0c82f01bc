/*
 * Maps each UnitsEnum value to its display symbol and back. GetValueUnit looks up a symbol by enum
 * value, and GetUnitsEnum scans for the enum value whose symbol equals a given string.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace Models.Scenarios.ArchitecturalData
{
    public static class ArchitectureUnits
    {
        /// <summary>
        /// All symbols are distinct, so the reverse lookup finds at most one match; UnitsEnum.empty
        /// maps to an empty string.
        /// </summary>
        private static readonly Dictionary<UnitsEnum, string> unitNamesDict =
            new Dictionary<UnitsEnum, string>
            {
                {UnitsEnum.m, "m"},
                {UnitsEnum.m2, "m²"},
                {UnitsEnum.m3, "m³"},
                {UnitsEnum.cm, "cm"},
                {UnitsEnum.cm2, "cm²"},
                {UnitsEnum.cm3, "cm³"},
                {UnitsEnum.mm, "mm"},
                {UnitsEnum.mm2, "mm²"},
                {UnitsEnum.mm3, "mm³"},
                {UnitsEnum.ft, "ft"},
                {UnitsEnum.ft2, "ft²"},
                {UnitsEnum.ft3, "ft³"},
                {UnitsEnum.kg, "kg"},
                {UnitsEnum.mton, "mton"},
                {UnitsEnum.kgm, "kg·m"},
                {UnitsEnum.kg_div_m, "kg/m"},
                {UnitsEnum.empty, ""},
                {UnitsEnum.pct, "%"},
                {UnitsEnum.nr, "nr."},
                {UnitsEnum.kW, "kW"},
                {UnitsEnum.qty, "qty"},
                {UnitsEnum.inch, "in."},
                {UnitsEnum.inch2, "in.²"},
                {UnitsEnum.inch3, "in.³"},
                {UnitsEnum.cy, "CY"},
                {UnitsEnum.sf, "SF"},
                {UnitsEnum.lf, "LF"}
            };

        public static UnitsEnum GetUnitsEnum(string unit)
        {
            // The match is exact and ordinal, so "sf" does not find "SF". When nothing matches,
            // including a null unit, FirstOrDefault yields a default pair whose Key is the enum's
            // zero value.
            return unitNamesDict.FirstOrDefault(p => p.Value.Equals(unit)).Key;
        }

        public static string GetValueUnit(UnitsEnum unit)
        {
            // A value absent from the dictionary returns an empty string, the same result as
            // UnitsEnum.empty.
            string strUnit = string.Empty;
            if (unitNamesDict.TryGetValue(unit, out var s))
            {
                strUnit = s;
            }

            return strUnit;
        }
    }
}
