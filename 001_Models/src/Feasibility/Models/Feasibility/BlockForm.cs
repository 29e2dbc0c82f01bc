namespace Models.Feasibility
{
    /// <summary>
    /// Block form 
    /// </summary>
    public sealed class BlockForm
    {
        /// <summary>
        /// Number of floors in the block
        /// </summary>
        public int StoriesNumber { get; set; }

        /// <summary>
        /// Number of lift cores in the block
        /// </summary>
        public int CoresNumber { get; set; }

        /// <summary>
        /// Floor to ceiling height
        /// </summary>
        public Length FloorToCeilingHeight { get; set; }

        /// <summary>
        /// Floor to floor height
        /// </summary>
        /// <example>Level 0 floor height 3.4m, Level 1 floor height 3.1m, Level 2 floor height 3.1m and etc</example>
        public Length FloorToFloorHeight { get; set; }

        /// <summary>
        /// Number of lifts for the block
        /// </summary>
        public int LiftsNumber { get; set; }

        /// <summary>
        /// Glazing to Facade ratio
        /// </summary>
        public float GlazingToFacadeRatio { get; set; }

        /// <summary>
        /// Partitions ration to floor area
        /// </summary>
        public float WallToFloorRatio { get; set; }

        /// <summary>
        /// Basement
        /// </summary>
        public Area Basement { get; set; }
    }
}
