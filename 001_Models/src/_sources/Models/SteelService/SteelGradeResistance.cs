using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.SteelService
{
    /// <summary>
    /// Fy and Fu take the first set whose T is at least the given thickness, so the sets must be in
    /// ascending T order. DeepCopy sorts them that way. For example, with T values 16 and 40, a
    /// thickness of 20 picks the second set and 50 falls back to the last one. An empty Resistances
    /// makes Last() throw.
    /// </summary>
    public sealed class SteelGradeResistance : IDeepCopy<SteelGradeResistance>
    {
        /// <summary>
        /// Пределы текучести и прочности в зависимости от толщины
        /// </summary>
        public IEnumerable<ResistanceSet> Resistances { get; set; }
        /// <summary>
        /// Единицы измерения прочностей
        /// </summary>
        public Units.Resistances ResistancesUnits { get; set; }
        /// <summary>
        /// Единицы измерения размеров
        /// </summary>
        public Units.Dimensions DimensionsUnits { get; set; }
        public SteelGradeResistance DeepCopy() =>
            new SteelGradeResistance
            {
                Resistances = Resistances.Select(o => o.DeepCopy()).OrderBy(o => o.T).ToArray(),
                ResistancesUnits = ResistancesUnits,
                DimensionsUnits = DimensionsUnits
            };

        /// <summary>
        /// Получение предела текучести для заданной толщины
        /// </summary>
        /// <param name="tt"></param>
        /// <returns></returns>
        public double Fy(double tt = 0)
        {
            foreach (var res in Resistances)
            {
                // The sign of the thickness is ignored, so -20 is treated as 20.
                if (Math.Abs(tt) <= res.T)
                    return res.Fy;
            }

            return Resistances.Last().Fy;
        }

        /// <summary>
        /// Получение предела прочности для заданной толщины
        /// </summary>
        /// <param name="tt"></param>
        /// <returns></returns>
        public double Fu(double tt = 0)
        {
            foreach (var res in Resistances)
            {
                if (Math.Abs(tt) <= res.T) 
                    return res.Fu;
            }

            return Resistances.Last().Fu;
        }

        public void ConvertThicknesses(Units.Dimensions newDimensions)
        {
            var convertCoeff = 1.0;
            // The ResistanceSet objects are scaled in place, so anything else holding the same
            // sets sees the new values. The unit is recorded only after scaling, and asking for
            // the current unit changes nothing.
            if (DimensionsUnits != newDimensions)
            {
                convertCoeff = SteelServiceHelper.ConvertDimensions(DimensionsUnits, newDimensions);
                foreach (var res in Resistances)
                {
                    res.T *= convertCoeff;
                }
                DimensionsUnits = newDimensions;
            }
        }

        public void ConvertResistances(Units.Resistances newResistances)
        {
            var convertCoeff = 1.0;
            if (ResistancesUnits != newResistances)
            {
                // Fy and Fu share one factor, since both are stored in ResistancesUnits.
                convertCoeff = SteelServiceHelper.ConvertResistances(ResistancesUnits, newResistances);
                foreach (var res in Resistances)
                {
                    res.Fy *= convertCoeff;
                    res.Fu *= convertCoeff;
                }
                ResistancesUnits = newResistances;
            }
        }
    }

    public static class SteelServiceHelper
    {
        /// <summary>
        /// Получить коэффициент перевода из одних единиц измерения в другие
        /// Значение, на которое необходимо умножить размер, чтобы перевести его из одних единиц в другие
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public static double ConvertDimensions(Units.Dimensions from, Units.Dimensions to)
        {
            // Unknown is tested before IsDefined, so Unknown gets its own message instead of the
            // out-of-range one.
            if (from == Units.Dimensions.Unknown || to == Units.Dimensions.Unknown)
                throw new ArgumentOutOfRangeException($"Argument {nameof(from)} or {nameof(to)} is/are equal to Unknown: {from}, {to}");

            if (!Enum.IsDefined(typeof(Units.Dimensions), from) || !Enum.IsDefined(typeof(Units.Dimensions), to))
                throw new ArgumentOutOfRangeException($"Argument {nameof(from)} or {nameof(to)} is/are not in define range: {from}, {to}");

            if (from == to)
                return 1.0;

            // The factor is the ratio of the two enum values, so each value must encode its unit's
            // size relative to a common base. For example, values 10 and 1000 give 0.01. This
            // division is done in float before widening to double.
            return (int)from / (float)(int)to;
        }

        /// <summary>
        /// Получить коэффициент перевода из одних единиц измерения в другие
        /// Значение, на которое необходимо умножить прочность, чтобы перевести её из одних единиц в другие
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public static double ConvertResistances(Units.Resistances from, Units.Resistances to)
        {
            if (from == Units.Resistances.Unknown || to == Units.Resistances.Unknown)
                throw new ArgumentOutOfRangeException($"Argument {nameof(from)} or {nameof(to)} is/are equal to Unknown: {from}, {to}");

            if (!Enum.IsDefined(typeof(Units.Resistances), from) || !Enum.IsDefined(typeof(Units.Resistances), to))
                throw new ArgumentOutOfRangeException($"Argument {nameof(from)} or {nameof(to)} is/are not in define range: {from}, {to}");

            if (from == to)
                return 1.0;

            // Same ratio rule as for dimensions, computed in double.
            return (int)from / (double)(int)to;
        }
    }
}
