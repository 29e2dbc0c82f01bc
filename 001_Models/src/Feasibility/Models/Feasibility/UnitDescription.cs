namespace Models.Feasibility
{
    /// <summary>
    ///  Unit description
    /// </summary>
    /// <example>1 bed 2 persons flat</example>
    public sealed class UnitDescription
    {
        /// <summary>
        /// Unit number by it's type
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Unit area by it's type
        /// </summary>
        public Area Area { get; set; }

        /// <summary>
        /// Unit type
        /// </summary>
        public ApartmentType Type { get; set; }
    }
}
