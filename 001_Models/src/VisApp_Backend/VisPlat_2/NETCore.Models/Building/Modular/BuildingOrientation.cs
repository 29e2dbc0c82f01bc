using Models.Aggregate;

namespace Models.Building.Modular
{
    /// <summary>
    /// Represents the basis of the building
    /// </summary>
    public sealed class BuildingOrientation
    {
        /// <summary>
        /// The center of mass of the initial contour
        /// </summary>
        public Point Origin { get; set; }
        /// <summary>
        /// Point from which the Modular axis Ox is defined <see cref="Origin"/>
        /// </summary>
        public Point VectorX { get; set; }
        /// <summary>
        /// Point from which the Modular axis Oy is defined <see cref="Origin"/>
        /// </summary>
        public Point VectorY { get; set; }
    }
}
