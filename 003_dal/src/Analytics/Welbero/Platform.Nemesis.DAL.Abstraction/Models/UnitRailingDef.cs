/*
 * Railing record with an element id, names, a path of 3D points, parameters, an optional host id,
 * a flip flag and an optional top rail. DeepCopy clones Path points, properties and the top rail
 * through their own DeepCopy methods and copies the remaining scalars and strings by value.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class UnitRailingDef : IDeepCopy<UnitRailingDef>
    {
        public int Id { get; set; }

        public long ElementId { get; set; }

        public string Name { get; set; } = string.Empty;

        public string UniqueId { get; set; }

        public string FamilyName { get; set; } = string.Empty;

        /// <summary>
        /// Path and Properties start as empty lists, but DeepCopy keeps a null source list as null.
        /// </summary>
        public List<Point3DDB> Path { get; set; } = new List<Point3DDB>();

        public List<SpeckleParameterDef> Properties { get; set; } = new List<SpeckleParameterDef>();

        public long? HostObject { get; set; }

        public bool Flipped { get; set; }

        public UnitTopRailingDef TopRail { get; set; }

        public UnitRailingDef DeepCopy()
        {
            return new UnitRailingDef()
            {
                Id = Id,
                ElementId = ElementId,
                Name = Name,
                UniqueId = UniqueId,
                FamilyName = FamilyName,
                HostObject = HostObject,
                Flipped = Flipped,
                Path = Path?.Select(o => o.DeepCopy()).ToList(),
                TopRail = TopRail?.DeepCopy(),
                Properties = Properties?.Select(o => o.DeepCopy()).ToList()
            };
        }
    }
}
