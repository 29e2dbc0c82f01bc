/*
 * Floor variant of UnitPlaneElementDef with a Structural flag and a DeepCopy that mirrors the
 * ceiling's.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class UnitFloorDef : UnitPlaneElementDef, IDeepCopy<UnitFloorDef>
    {
        public bool Structural { get; set; }

        /// <summary>
        /// Every base property is listed by hand, so a property added to UnitPlaneElementDef is not
        /// copied until it is listed here and in UnitCeilingDef. A null Contours stays null rather
        /// than taking the base's empty list.
        /// </summary>
        public UnitFloorDef DeepCopy()
        {
            var result = new UnitFloorDef()
            {
                Id = Id,
                ElementId = ElementId,
                Name = Name,
                FamilyName = FamilyName,
                Contours = Contours?.Select(o => o.Select(oo => oo.DeepCopy()).ToList()).ToList(),
                Properties = Properties?.Select(o => o.DeepCopy()).ToList(),
                Slope = Slope,
                SlopeDirection = SlopeDirection?.DeepCopy(),
                Structural = Structural
            };
            return result;
        }
    }
}
