using Models.Scenarios.ArchitecturalData;
using Models.Feasibility.Abstract;

namespace Models.Feasibility
{
    /// <summary>
    /// Implementation of data class specified of area.
    /// </summary>
    public sealed class Area: DataWithUnits
    {
        #region Constructors
        /// <summary>
        /// Constructor for  a area concrete implementation.
        /// </summary>
        /// <param name="value">The area value</param>
        /// <param name="units">The area units</param>
        public Area(decimal value, UnitsEnum units)
        {
            // The value is stored as given and never converted, even when the units below fall
            // back.
            this.Value = value;
            _defaultUnits = UnitsEnum.m2;
            // Units not found in the area table are replaced by m2, so the number is then read as
            // square metres.
            this.Units = UnitsEnumExtension.Areas.ContainsKey(units) ? units : _defaultUnits;
        }
        #endregion

        #region Override methods
        /// <summary>
        /// Calculates area in a specified units.
        /// </summary>
        /// <param name="units">A return units</param>
        /// <returns></returns>
        public override decimal GetInUnits(UnitsEnum units)
        {
            // The result is the value times the source factor over the target factor. For example,
            // 5 with factors 1 and 0.1 gives 50. Units not found in the table give the result in
            // m2 instead of throwing.
            return UnitsEnumExtension.Areas.ContainsKey(units) ?
                this.Value * (decimal)(UnitsEnumExtension.Areas[this.Units] / UnitsEnumExtension.Areas[units])
                : this.Value * (decimal)(UnitsEnumExtension.Areas[this.Units] / UnitsEnumExtension.Areas[_defaultUnits]);
        }

        /// <summary>
        /// Append area
        /// </summary>
        /// <param name="value">The value for appending</param>
        /// <param name="units">The units of value</param>
        public override void Add(decimal value, UnitsEnum units)
        {
            // Units not found in the table are ignored, leaving Value unchanged. This ratio is
            // divided in decimal, while GetInUnits divides in float.
            if (UnitsEnumExtension.Areas.ContainsKey(units))
                this.Value += value * ((decimal)UnitsEnumExtension.Areas[units] / (decimal)UnitsEnumExtension.Areas[this.Units]);
        }

        /// <summary>
        /// Append area class
        /// </summary>
        /// <param name="area">The Area class for appending</param>
        public void Add(Area area)
        {
            // The other area is converted into this instance's units before it is summed.
            this.Value += area.GetInUnits(this.Units);
        }
        #endregion
    }
}
