/*
 * Grid mask: an origin, an x axis and a step size, with an integer matrix in Data and a list of
 * Labels.
 */
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class MaskVM
    {
        public List<double> Origin { get; set; }
        public List<double> XAxis { get; set; }
        public double Step { get; set; }

        public List<List<int>> Data { get; set; }
        public List<string> Labels { get; set; }
    }
}
