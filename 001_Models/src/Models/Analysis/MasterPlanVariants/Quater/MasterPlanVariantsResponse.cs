/*
 * Returns one page of generated quarters together with the current page number and the total page
 * count.
 */
using System.Collections.Generic;

namespace Models.MasterPlan
{
    public sealed class MasterPlanVariantsResponse
    {
        public List<MasterPlanQuarter> Quarters { get; set; }

        public int CurrentPage { get; set; }

        public int CountPages { get; set; }
    }
}
