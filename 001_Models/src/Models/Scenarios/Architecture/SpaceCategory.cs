/*
 * Assigns a FloorSpaceType to a list of module ids.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Models.Building.Modular;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class SpaceCategory
    {
        /// <summary>
        /// StringEnumConverter writes the enum by name instead of by number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public FloorSpaceType Type { get; set; }
        public List<int> ModuleIds { get; set; }
    }
}
