using System.Collections.Generic;

namespace Models.FloorPlan
{
    /// <summary>
    /// Параметры плана этажей
    /// </summary>
    public sealed class FloorPlanSplitParam
    {
        /// <summary>
        /// Процент для каждого типа кварти
        /// </summary>
        public List<ApartmentArea> ApartmentsArea { get; set; }

        /// <summary>
        /// Количество типовых этажей
        /// </summary>
        public int NumberFloors { get; set; }
    }
}
