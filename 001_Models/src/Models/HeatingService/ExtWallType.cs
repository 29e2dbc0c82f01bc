/*
 * External wall type: Rsi, Rse, lists of thicknesses and materials, and insulation type and index.
 */
using System.Collections.Generic;

namespace Models.HeatingService
{
    public sealed class ExtWallType
    {
        public double Rsi { get; set; }
        public double Rse { get; set; }
        public List<double> Thickness { get; set; }
        public List<string> Material { get; set; }
        public string InsType { get; set; }
        public double InsIndex { get; set; }

    }
}
