/*
 * A labeled segment between two coordinate lists, with its own Id and a ParentId.
 */
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class SegmentVM
    {
        public List<double> First { get; set; }

        public List<double> Second { get; set; }

        public string Label { get; set; }

        public int Id { get; set; }

        public int ParentId { get; set; }
    }
}
