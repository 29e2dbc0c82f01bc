namespace Models.Feasibility
{
    /// <summary>
    /// Commercial areas
    /// </summary>
    public sealed class CommercialArea : FunctionalArea
    {
        /// <summary>
        /// Flag for splitability of the commercial area
        /// </summary>
        public bool Splitable { get; set; }    
    }   
}
