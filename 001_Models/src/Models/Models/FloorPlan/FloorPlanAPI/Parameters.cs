namespace Models.FloorPlan.FloorPlanAPI
{
    /// <summary>
    /// These are plain doubles. No units are attached, and nothing here checks that the minimum is
    /// below the maximum.
    /// </summary>
    public sealed class Parameters
    {
        /// <summary>
        /// Minimum apartment area
        /// </summary>
        public double MinApartmentArea { get; set; }

        /// <summary>
        /// Maximum apartment area
        /// </summary>
        public double MaxApartmentArea { get; set; }
    }
}
