/*
 * Pairs an element category with its StructuralScheduleRow list; StructuralReports wraps each of
 * these in a Table.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class StructuralSchedule
    {
        public ElementType Category { get; set; }
        public List<StructuralScheduleRow> Rows { get; set; }
    }
}
