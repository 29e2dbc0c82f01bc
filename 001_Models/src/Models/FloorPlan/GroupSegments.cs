using System.Collections.Generic;

namespace Models.FloorPlan
{
    /// <summary>
    /// Номера отрезков находящихся на одной линии
    /// </summary>
    public sealed class GroupSegments
    {
        /// <summary>
        /// Номера отрезков
        /// </summary>
        public List<int> Opening { get; set; }
    }
}
