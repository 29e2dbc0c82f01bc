namespace Models.Feasibility.ViewModels
{
    using System.Collections.Generic;

    /// <summary>
    /// Cast Feasibility Cost Model.
    /// </summary>
    public sealed class CastCostModelViewModel
    {
        /// <summary>
        /// Gets or sets the name of the cost model.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the JSON schema version.
        /// </summary>
        public string Version { get; set; } = "1.0.0";

        /// <summary>
        /// Gets or sets the blocks.
        /// </summary>
        public List<BlockViewModel> Blocks { get; set; }
    }
}
