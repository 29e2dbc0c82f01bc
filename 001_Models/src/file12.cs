using Models.Scenarios.StructuralData;

namespace Models.Scenarios.MEPData
{
    /// <summary>
    /// Model for MEP
    /// </summary>
    public sealed class MEP3DViewModel
    {
        /// <summary>
        /// Version defaults to 1 for every new instance.
        /// </summary>
        public int Version { get; set; } = 1;

        //For windows, doors, rebars, floor, walls and entire building
        public StructuralData.Building Ids { get; set; }
        //For windows, doors, rebars, floor, walls
        public Properties Properties { get; set; }
        //For windows, doors, rebars, floor
        public Categories Categories { get; set; }
        /// <summary>
        /// The MEP filter only wraps a reinforcement filter.
        /// </summary>
        public MEPFilter Filter { get; set; }
    }
}
