namespace Models.Feasibility.ViewModels
{
    /// <summary>
    /// Represent unit percents per type.
    /// </summary>
    public sealed class UnitPercentsByTypeViewModel
    {
        /// <summary>
        /// Gets or sets the unit type.
        /// </summary>
        public ApartmentType Type { get; set; }

        /// <summary>
        /// Gets or sets the percents.
        /// </summary>
        public float Percents { get; set; }
    }
}
