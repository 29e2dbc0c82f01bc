using Models.Feasibility.ViewModels;
using System.Collections.Generic;

namespace Models.Feasibility
{
    /// <summary>
    /// Cast cost model
    /// </summary>
    public sealed class CastCostModel
    {
        /// <summary>
        /// Model Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Blocks containners
        /// </summary>
        public List<BlockViewModel> Blocks { get; set; }

        ///<summary>
        ///For serialize in/out models
        ///</summary>
        public string Version { get; set; } = "1.0.0";
    }
}
