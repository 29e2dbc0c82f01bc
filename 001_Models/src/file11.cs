namespace Models.Scenarios.MEPData
{
    /// <summary>
    /// Model for MEP
    /// </summary>
    public sealed class MEPFilter
    {
        /// <summary>
        /// The reinforcement filter is reused from the structural data namespace.
        /// </summary>
        public StructuralData.ReinforcementFilter ReinforcementFilter { get; set; }
    }
}
