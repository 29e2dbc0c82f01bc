namespace Models.Feasibility.ViewModels
{
    using Aggregate;

    /// <summary>
    /// Represents wall area separation data.
    /// </summary>
    public sealed class WallAreaSeparationViewModel
    {
        /// <summary>
        /// Gets or sets the wall to floor ratio.
        /// </summary>
        public float WallToFloorRatio { get; set; }

        /// <summary>
        /// Gets or sets the total facade area excluding the roof area.
        /// </summary>
        public Area totalFacadeArea { get; set; }

        /// <summary>
        /// Gets or sets the glazing to wall ratio.
        /// </summary>
        public float GlazingToWallRatio { get; set; }

        /// <summary>
        /// Gets or sets the glazing facade area excluding the roof area.
        /// </summary>
        public Area GlazingFacadeArea { get; set; }

        /// <summary>
        /// Gets or sets the solid facade area.
        /// </summary>
        public Area SolidFacadeArea { get; set; }
    }
}
