/*
 * Lists bar bending groups for one element category.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class BarBendingSchedule
    {
        public ElementType Category { get; set; }

        public List<BarBendingGroup> Group { get; set; }

    }
}
