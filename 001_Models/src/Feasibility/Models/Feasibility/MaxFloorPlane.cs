namespace Models.Feasibility
{
    /// <summary>
    /// Max floor plane container
    /// </summary>
    public sealed class MaxFloorPlane
    {
        /// <summary>
        /// Name of area
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Entered value GIA
        /// </summary>
        public Area EnteredGIA { get; set; }

        /// <summary>
        /// Calulated value GIA
        /// </summary>
        public Area CalculatedGIA { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MaxFloorPlane()
        {
            // This is a fixed label. EnteredGIA and CalculatedGIA stay null until they are
            // assigned.
            Name = "Max Floor Plate (GIA)";
        }
    }
}
