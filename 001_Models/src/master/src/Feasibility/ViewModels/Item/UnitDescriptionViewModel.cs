namespace Models.Feasibility.ViewModels
{
    using Aggregate;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Type is written to JSON as its enum member name, not its number, so renaming a member
    /// changes the JSON it produces.
    /// </summary>
    public sealed class UnitDescriptionViewModel
    {
        /// <summary>
        /// Gets or sets the unit type.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ApartmentType Type { get; set; }

        /// <summary>
        /// Gets or sets the number of units.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Gets or sets the area of the unit in square meters.
        /// </summary>
        public Area Area { get; set; }
    }
}
