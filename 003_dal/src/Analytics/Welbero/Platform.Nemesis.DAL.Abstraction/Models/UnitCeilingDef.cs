/*
 * Ceiling variant of UnitPlaneElementDef that adds only a DeepCopy.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class UnitCeilingDef : UnitPlaneElementDef, IDeepCopy<UnitCeilingDef>
    {
        /// <summary>
        /// Clones each contour point and property through their DeepCopy and copies scalars and
        /// strings by value; a null Contours or Properties in the source stays null, overriding the
        /// base's empty-list default.
        /// </summary>
        public UnitCeilingDef DeepCopy()
        {
            return new UnitCeilingDef()
            {
                Id = Id,
                ElementId = ElementId,
                Name = Name,
                FamilyName = FamilyName,
                Contours = Contours?.Select(o => o.Select(oo => oo.DeepCopy()).ToList()).ToList(),
                Properties = Properties?.Select(o => o.DeepCopy()).ToList(),
                Slope = Slope,
                SlopeDirection = SlopeDirection?.DeepCopy()
            };
        }
    }
}
