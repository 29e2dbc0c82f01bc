using System.Collections.Generic;

namespace Models.Feasibility.ViewModels
{
    /// <summary>
    /// AreasForm class
    /// </summary>
    public sealed class AreasForm
    {
        /// <summary>
        /// Array of amenities 
        /// </summary>
        public List<FunctionalArea> Amenities { get; set; }

        /// <summary>
        /// Array of businesses are in block
        /// </summary>
        /// <example>Cafe, restaurants, commercial buildings, etc.</example>
        public List<FunctionalArea> GroundUps { get; set; }

        /// <summary>
        /// Percentage of all not living areas.
        /// </summary>
        /// <example>If building is 10 000 m2 and circulation is 1 000, then circulation is 10% </example>
        public float Circulation { get; set; }

        /// <summary>
        /// Gross Internal Area to Gross External Area percentage
        /// </summary>
        public float GIAtoGEA { get; set; }

        /// <summary>
        /// A value of Max floor plate (GIA)
        /// </summary>
        public Area MaxFloorPlateGIA { get; set; }

        /// <summary>
        /// Commercial areas
        /// </summary>
        public CommercialAreas CommercialAreas { get; set; }
    }
}
