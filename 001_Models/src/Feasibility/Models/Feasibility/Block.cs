using System.Collections.Generic;

namespace Models.Feasibility
{
    /// <summary>
    /// Containnert for block's data
    /// </summary>
    public sealed class Block
    {
        /// <summary>
        /// Block's Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Block's name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Block's description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Block's commercial areas
        /// </summary>
        public List<CommercialArea> Commercials { get; set; }

        /// <summary>
        /// Block's units
        /// </summary>
        public List<UnitsByCategory> Units { get; set; }

        ///<summary>
        ///For serialize in/out models
        ///</summary>
        public int Version { get; set; } = 1;

        /// <summary>
        /// Risers containners number in the block (for ISO Pods case)
        /// </summary>
        public int RisersNumber { get; set; }

        /// <summary>
        /// Number of lifts for the block
        /// </summary>
        public int LiftsNumber { get; set; }

        /// <summary>
        /// Number of lift's stops for the block
        /// </summary>
        public int LiftStopsNumber { get; set; }
    }
}
