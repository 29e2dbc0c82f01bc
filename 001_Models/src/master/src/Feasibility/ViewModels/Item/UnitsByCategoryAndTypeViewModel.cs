namespace Models.Feasibility.ViewModels
{
    using System.Collections.Generic;

    /// <summary>
    /// Groups the unit descriptions of one category; each description carries a type, count and
    /// area.
    /// </summary>
    public sealed class UnitsByCategoryAndTypeViewModel
    {
        /// <summary>
        /// Gets or sets the apartment category.
        /// </summary>
        public ApartmentCategory Category { get; set; }
        
        /// <summary>
        /// Gets or sets the unit descriptions of the category.
        /// </summary>
        public List<UnitDescriptionViewModel> CategoryUnitDescriptions { get; set; }
    }
}
