/*
 * Packing result: Groups holds lists of integers, and Boxes holds lists of boxes, each with
 * integer R, C, H and W.
 */
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class PackResponse
    {
        public List<List<int>> Groups { get; set; }
        public List<List<Box>> Boxes { get; set; }
    }

    public sealed class Box
    {
        public int R { get; set; }
        public int C { get; set; }
        public int H { get; set; }
        public int W { get; set; }
    }
}
