/*
 * Combines a grid mask with its list of segments.
 */
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class MeshVM
    {
        public MaskVM Mask { get; set; }

        public List<SegmentVM> Segments { get; set; }
    }
}
