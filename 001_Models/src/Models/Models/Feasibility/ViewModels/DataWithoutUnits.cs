using System;

namespace Models.Feasibility.Abstract
{
    /// <summary>
    /// base class for feasibility data structure
    /// </summary>
    public abstract class DataWithoutUnits
    {
        /// <summary>
        /// base for future variables
        /// </summary>
        protected FeasibilityMetricType _type;
        /// <summary>
        /// specifies the type of the Feasibility metric value
        /// </summary>
        public virtual FeasibilityMetricType Type { get { return _type; } set { _type = value; } }
        /// <summary>
        /// specifies metric value in UnitVolume
        /// </summary>
        public decimal Volume { get; set; }
        /// <summary>
        /// ctor for DataWithouryUnits
        /// </summary>
        protected DataWithoutUnits()
        {
        }
    }
}
