/*
 * A named layout variant made of placed units, regions and contours, with a deep copy that copies
 * each list element by element.
 */
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson.Serialization.Attributes;


namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class RawLayoutVariant : NamedEntityObject, IDeepCopy<RawLayoutVariant>
    {
        public List<UnitPositionObject> Units
        {
            get; set;
        }
        public List<StallblockVM> Regions
        {
            get; set;
        }
        public List<RawLayoutContour> Contours
        {
            get; set;
        }

        public RawLayoutVariant DeepCopy()
        {
            // Null lists stay null in the copy; every element must be non-null, as DeepCopy is
            // called on each.
            return new RawLayoutVariant()
            {
                Uuid = this.Uuid,
                Name = this.Name,
                Units = this.Units?.Select(l => l.DeepCopy()).ToList(),
                Regions = this.Regions?.Select(l => l.DeepCopy())?.ToList(),
                Contours = this.Contours?.Select(l => l.DeepCopy())?.ToList()
            };
        }
    }
}
