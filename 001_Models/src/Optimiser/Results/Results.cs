/*
 * Collects result entries: columns, braces and beams as ResultsElement lists, and slabs and walls
 * as SlabResult lists.
 */
using System.Collections.Generic;

namespace Models.SteelService
{
    public sealed class Results
    {
        public List<ResultsElement> Columns { get; set; }
        public List<ResultsElement> Braces { get; set; }
        public List<ResultsElement> Beams { get; set; }
        public List<SlabResult> Slabs { get; set; }
        public List<SlabResult> Walls { get; set; }
    }
}
