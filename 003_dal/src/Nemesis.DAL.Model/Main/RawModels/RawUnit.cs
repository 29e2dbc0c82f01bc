/*
 * A MongoDB-mapped unit record. It combines a type and a unit id with body, definition, puzzle and
 * morphing data, a 2D outline with holes, and an optional element id. DeepCopy copies each nested
 * object and each outline point, so edits to the copy leave the source untouched.
 */
using Models;
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class RawUnit: SimpleNamedObject, IDeepCopy<RawUnit>
    {
        public const string IsAreaKey = "isArea";

        public const string UnitTypeIdKey = "unitTypeId";

        public const string AreaCategoryIdKey = "areaCategoryId";

        public const string IsNamedByUserKey = "isNamedByUser";

        public const string NameKey = "name";

        public string Type { get; set; }

        public string UnitId { get; set; }

        public UnitBody Body { get; set; }

        public UnitBodyDef Definition { get; set; }

        public List<Point2DDB> Contour { get; set; }

        public List<List<Point2DDB>> Holes { get; set; }

        /// <summary>
        /// Nullable, so a unit without an element id keeps null here and in copies.
        /// </summary>
        public long? ElementId { get; set; }

        public ManifoldUnitBody PuzzleBody { get; set; }

        public MorphingDataBody MorphingData { get; set; }

        public string UniqueId { get; set; }

        /// <summary>
        /// Holes are copied per ring and then per point. Strings and ElementId are assigned
        /// directly, since they are immutable or value types. Null nested objects and lists stay
        /// null.
        /// </summary>
        public RawUnit DeepCopy()
           => new RawUnit
           {
               Uuid = this.Uuid,
               Name = this.Name,
               Type = this.Type,
               UnitId = this.UnitId,
               Body = this.Body?.DeepCopy(),
               Definition = this.Definition?.DeepCopy(),
               UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
               Contour=this.Contour?.Select(l=>l.DeepCopy()).ToList(),
               Holes = this.Holes?.Select(l => l.Select(h => h.DeepCopy()).ToList()).ToList(),
               ElementId = this.ElementId,
               PuzzleBody = this.PuzzleBody?.DeepCopy(),
               MorphingData = this.MorphingData?.DeepCopy(),
               UniqueId = this.UniqueId
           };
    }
}
