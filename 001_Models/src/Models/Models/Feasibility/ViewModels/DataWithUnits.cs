using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Models.Scenarios.ArchitecturalData;

namespace Models.Feasibility.Abstract
{
    /// <summary>
    /// Base Class for data structures which support area and volumne with doubles
    /// </summary>
    public class DataWithUnits
    {
        /// <summary>
        /// Holds value of structure
        /// </summary>
        public decimal Value { get; protected set; }

        /// <summary>
        /// specifies units
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public UnitsEnum Units { get; protected set; }

        /// <summary>
        /// default Unit is set to be in m^2 
        /// m^2 is the base value of area
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        protected UnitsEnum _defaultUnits { get; set; }

        /// <summary>
        /// method for getting Value in units
        /// </summary>
        /// <param name="units">units</param>
        /// <returns></returns>
        public virtual decimal GetInUnits(UnitsEnum units)
        {
            // The base type holds no conversion: it returns zero for every unit, and Add ignores
            // its input. A subclass must override both, or sums built on it stay zero.
            return decimal.Zero;
        }

        /// <summary>
        /// vitrual method for adding value to this value in one unit
        /// </summary>
        /// <param name="value">value is the amount to be added</param>
        /// <param name="units">unit is the metric </param>
        public virtual void Add(decimal value, UnitsEnum units)
        {
        }
        /// <summary>
        /// ctor
        /// </summary>
        public DataWithUnits()
        {
        }
    }
}
