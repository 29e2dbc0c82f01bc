using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Models.Building.Modular
{
    /// <summary>
    /// Deep-copyable description of one floor space. Equality is by reference; nothing here
    /// compares by content.
    /// </summary>
    public sealed class FloorSpace: IDeepCopy<FloorSpace>
    {
        public const string FreeMassConst = "FreeMass";
        /// <summary>
        /// The floor space type 
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FloorSpaceType Type { get; set; }
        /// <summary>
        /// List of modular ID's which make up the floor space first in level 2/3 and incrementing thereafter
        /// each floor space that isn't on the first level must relate to a modular of previous levels
        /// </summary>
        public List<int> ModularIDs { get; set; }
        /// <summary>
        /// The area of the floor space
        /// </summary>
        public Double Area { get; set; }

        public FloorSpace DeepCopy()
        {
            // ModularIDs must be non-null: Select on a null list throws. The ids are ints, so the
            // new list shares nothing with the source.
            return new FloorSpace() { Type = Type, ModularIDs = ModularIDs.Select(o => o).ToList(), Area = Area };
        }
    }

    public sealed class FreeSpaceDefinition
    {
        /// <summary>
        /// The constructor is the only way to set these values. Section keeps the caller's Modular
        /// reference and does not copy it.
        /// </summary>
        public FreeSpaceDefinition(int freeSpaceId, Architecture.Common.DefinitionLocation location, Modular section)
        {
            FreeSpaceId = freeSpaceId;
            Location = location;
            Section = section;
        }

        public int FreeSpaceId { get; }

        public Architecture.Common.DefinitionLocation Location { get; }

        public Modular Section { get; }
    }
}
