/*
 * Holds the list of display metrics attached to a quarter.
 */
using System.Collections.Generic;

namespace Models.MasterPlan
{
    public sealed class QuarterData
    {
        public List<FieldData> Fields { get; set; }
    }
}
