using Models.Feasibility.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Models.Feasibility.ViewModels
{
    /// <summary>
    /// Cost category grouop
    /// </summary>
    public sealed class CostCategoryGroups
    {
        /// <summary>
        /// Name of cost group
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public CostCategoryGroupsEnum Group { get; set; }

        /// <summary>
        /// Element cost groups
        /// </summary>
        public List<ElementCostGroups> ElementGroups { get; set; }
    }
}
