/*
 * Pairs a block request with the list of buildings generated for it.
 */
namespace Models.Feasibility.ViewModels
{
    using System.Collections.Generic;

    public sealed class BuildingViewModel
    {
        public BlockViewModel Request { get; set; }

        public List<GeneratedBuilding> Response { get; set; }
    }
}
