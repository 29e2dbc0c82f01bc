using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.SteelService
{
    /// <summary>
    /// Represents eccentricity defining condition for column design.
    /// </summary>
    public sealed class Leff
    {
        private List<double> location;

        /// <summary>
        /// Gets the list of <see cref="System.Double"/>. Define the position parameter.
        /// </summary>
        public List<double> Location
        {
            // Returns the internal list. Adding to it directly bypasses the range, duplicate and
            // ordering rules of AddLocation.
            get { return this.location; }
        }

        /// <summary>
        /// Adds one position parameter and sorts all Location to keep hyperstability.
        /// </summary>
        /// <param name="val">
        /// Position parameter to add.
        /// </param>
        /// <returns>
        /// [true] - if parameter is in [0, 1].
        /// </returns>
        public bool AddLocation(double val)
        {
            bool result = false;
            // Rejects values outside [0, 1] and exact duplicates, and returns false for both. NaN
            // fails both comparisons and is rejected too.
            if (val >= 0 && val <= 1 && !this.location.Contains(val))
            {
                this.location.Add(val);
                // The list is re-sorted ascending after every addition, so callers can rely on its
                // order.
                this.location.Sort();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Constructs the instance of the <see cref="Leff"/>.
        /// </summary>
        public Leff()
        {
            location = new List<double>();
        }

        /// <summary>
        /// Constructs the instance of the <see cref="Leff"/> using existed list of <see cref="System.Double"/>.
        /// </summary>
        /// <param name="existedList"> The list of <see cref="System.Double"/> to copy. </param>
        public Leff(List<double> existedList)
        {
            if (existedList != null)
            {
                // Copied, so later edits to the caller's list do not reach this instance. The
                // values are neither range-checked nor sorted.
                location = new List<double>(existedList);
            }
            else
                location = new List<double>();
        }
    }
}
