/*
 * Top rail belonging to a UnitRailingDef, holding an element id, names and parameters; DeepCopy
 * clones each parameter through its DeepCopy and copies the id and strings by value.
 */
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class UnitTopRailingDef: IDeepCopy<UnitTopRailingDef>
    {
        public long ElementId { get; set; }

        public string Name { get; set; } = string.Empty;

        public string UniqueId { get; set; }

        public string FamilyName { get; set; } = string.Empty;

        /// <summary>
        /// Starts empty, though DeepCopy passes a null source list through as null.
        /// </summary>
        public List<SpeckleParameterDef> Properties { get; set; } = new List<SpeckleParameterDef>();

        public UnitTopRailingDef DeepCopy()
        {
            return new UnitTopRailingDef()
            {
                ElementId = ElementId,
                Name = Name,
                UniqueId = UniqueId,
                FamilyName = FamilyName,
                Properties = Properties?.Select(o => o.DeepCopy()).ToList()
            };
        }
    }
}
