using System.Collections.Generic;

namespace Models.Scenarios.Cost
{
    /// <summary>
    /// Interface which describes unified access to any of Cost model of Building
    /// </summary>
    public interface ISchedule
    {
        /// <summary>
        /// Returns a mutable List, so callers can reorder or edit the result.
        /// </summary>
        List<ItemSchedule> GetItems();
    }
}
