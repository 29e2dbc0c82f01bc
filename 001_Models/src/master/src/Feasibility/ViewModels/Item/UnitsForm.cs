namespace Models.Feasibility.ViewModels
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents units document and tab.
    /// </summary>
    public sealed class UnitsForm
    {
        /// <summary>
        /// Gets or sets total unit number per category.
        /// </summary>
        public List<UnitNumberByCategoryViewModel> UnitsByCategory { get; set; }
    }
}
