namespace Models.SteelService
{
    /// <summary>
    /// Describes the range and the step used to vary a width.
    /// </summary>
    public sealed class StepLimits
    {
        /// <summary>
        /// Gets or sets the minimal value.
        /// </summary>
        public double BMin { get; set; }

        /// <summary>
        /// Gets or sets the maximal value.
        /// </summary>
        public double BMax { get; set; }

        /// <summary>
        /// Gets or sets the step between values.
        /// </summary>
        public double DB { get; set; }
    }
}
