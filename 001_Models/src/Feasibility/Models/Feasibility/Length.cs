using Models.Feasibility.Abstract;
using Models.Scenarios.ArchitecturalData;

namespace Models.Feasibility
{
    /// <summary>
    /// Implementation of data class specified of Length.
    /// </summary>
    public sealed class Length: DataWithUnits
    {
        #region Constructors

        /// <summary>
        /// Constructor for  a Length concrete implementation.
        /// </summary>
        /// <param name="value">The length value</param>
        /// <param name="units">The length units</param>
        public Length(decimal value, UnitsEnum units)
        {
            this.Value = value;
            _defaultUnits = UnitsEnum.m;
            // Units not found in the length table fall back to metres. The value itself is kept as
            // given.
            this.Units = UnitsEnumExtension.Lengths.ContainsKey(units) ? units : UnitsEnum.m;

        }
        #endregion

        #region Override methods
        /// <summary>
        /// Calculates length in a specified units.
        /// </summary>
        /// <param name="units">A return units</param>
        /// <returns></returns>
        public override decimal GetInUnits(UnitsEnum units)
        {
            // The value is scaled by the source factor over the target factor, with the division
            // done in float. For example, 2 with factors 1 and 0.01 gives 200. Unknown target
            // units return metres.
            return UnitsEnumExtension.Lengths.ContainsKey(units) ?
                this.Value * (decimal)(UnitsEnumExtension.Lengths[this.Units] / UnitsEnumExtension.Lengths[units])
                : this.Value * (decimal)(UnitsEnumExtension.Lengths[this.Units] / UnitsEnumExtension.Lengths[_defaultUnits]);
        }

        /// <summary>
        /// Append length
        /// </summary>
        /// <param name="value">The value for appending</param>
        /// <param name="units">The units of value</param>
        public override void Add(decimal value, UnitsEnum units)
        {
            // Units not found in the table are ignored, so the length stays unchanged.
            if (UnitsEnumExtension.Lengths.ContainsKey(units))
                this.Value += value * ((decimal)UnitsEnumExtension.Lengths[units] / (decimal)UnitsEnumExtension.Lengths[this.Units]);
        }
        #endregion

    }
}
