using System.Collections.Generic;

namespace Models.Feasibility.ViewModels
{
    /// <summary>
    /// Residential areas input
    /// </summary>
    public sealed class ResidentialAreasInput
    {
        /// <summary>
        /// Array of amenities
        /// </summary>
        public List<FunctionalArea> Amenities { get; set; }

        /// <summary>
        /// Array of businesses are in block
        /// </summary>
        public List<FunctionalArea> GroundUps { get; set; }

        /// <summary>
        /// Percentage of all not living areas
        /// </summary>
        public float Circulation { get; set; }

        /// <summary>
        /// Descriptions of all units by category and type
        /// </summary>
        public UnitsByCategoryAndTypeViewModel WholeUnitsDescriptions { get; set; }

        /// <summary>
        /// Circulation area
        /// </summary>
        public FunctionalArea CircualtionArea { get; set; }

        /// <summary>
        /// Total area
        /// </summary>
        public FunctionalArea Total { get; set; }
    }
}
