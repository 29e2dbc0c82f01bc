namespace Models.Feasibility
{
    /// <summary>
    ///  Srtucture for a base of a functional area of a block
    /// </summary>
    public class FunctionalArea
    {
        /// <summary>
        /// Area's Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Area's name
        /// </summary>
        public string Name { get; set; }       

        /// <summary>
        /// A value of area
        /// </summary>
        public Area Area { get; set; }
    }
}
