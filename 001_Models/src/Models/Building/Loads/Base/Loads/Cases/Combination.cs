/*
 * Holds the list of coefficients for one load combination.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class Combination
    {
        public List<double> Coeffs { get; set; }
    }
}
