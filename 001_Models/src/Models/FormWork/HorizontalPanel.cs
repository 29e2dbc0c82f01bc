using System.Collections.Generic;
using Models.Aggregate;

namespace Models.FormWork
{
    /// <summary>
    /// Щит перекрытия
    /// </summary>
    public sealed class HorizontalPanel
    {
        /// <summary>
        /// Контур
        /// </summary>
        public List<int> Contour { get; set; }

        /// <summary>
        /// Тип (например, 6 m2)
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Panel identifier and free-text description. Neither is used by any geometry shown here.
        /// </summary>
        public int Id { get; set; }
        public string Description { get; set; }
    }
}
