/*
 * Wraps module and unit schedule lists so both can be read as plain ItemSchedule lists.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.Scenarios.Cost
{
    public sealed class ModuleSchedules : ISchedule
    {
        public List<ModuleSchedule> Modules { get; set; }

        /// <summary>
        /// Returns a new list on each call; a null Modules makes Select throw
        /// ArgumentNullException.
        /// </summary>
        public List<ItemSchedule> GetItems()
        {
            return Modules.Select(o => (ItemSchedule) o).ToList();
        }
    }
    public sealed class UnitSchedules : ISchedule
    {
        public List<UnitSchedule> Units { get; set; }

        public List<ItemSchedule> GetItems()
        {
            return Units.Select(o => (ItemSchedule)o).ToList();
        }
    }
}
