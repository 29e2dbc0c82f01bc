using System.Collections.Generic;

namespace Models.Feasibility
{
    /// <summary>
    /// Commercial areas class
    /// </summary>
    public sealed class CommercialAreas
    {
        /// <summary>
        /// Commercial areas
        /// </summary>
        public List<CommercialArea> Areas { get; set; }

        /// <summary>
        /// Commercial efficiency
        /// </summary>
        public float Efficiency { get; set; }
    }
}
