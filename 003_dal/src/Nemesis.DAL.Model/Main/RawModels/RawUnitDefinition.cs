/*
 * A MongoDB-mapped floor with a layout contour, a height, a NotGenerate flag, slabs and walls.
 * DeepCopy copies each of these. GetName picks a display name from user data before falling back
 * to Name, and GetFloorHeight formats Height through FloorDefinition.
 */
using Models;
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using System.Linq;
using Models.Externals.Revit;

namespace Platform.Nemesis.DAL.Models
{

    [BsonIgnoreExtraElements]
    public sealed class Floor:
        BaseNamedObject,
        IDeepCopy<Floor>
    {
        public const string NAME = "name";

        public const string CATEGORY = "category";

        /// <summary>
        /// Контур перекрытия
        /// </summary>
        public const string LAYOUT = "layout";

        public RawLayoutContour Contour { get; set; }
        /// <summary>
        /// Высота перекрытия
        /// </summary>
        public float Height { get; set; }
        public bool NotGenerate { get; set; }
        /// <summary>
        /// Перекрытия
        /// </summary>
        public List<SlabDef> Slabs { get; set; }
        /// <summary>
        /// Стены
        /// </summary>
        public List<UnitWallDef2> Walls { get; set; }

        /// <summary>
        /// Formatting of the height is left entirely to FloorDefinition.GetFloorHeight.
        /// </summary>
        public string GetFloorHeight() => FloorDefinition.GetFloorHeight(Height);

        /// <summary>
        /// The contour is copied through RawLayoutContour.DeepCopy, and slabs and walls element by
        /// element.
        /// </summary>
        public Floor DeepCopy() =>
            new Floor
            {
                Uuid = this.Uuid,
                Name = this.Name,
                Position = this.Position?.DeepCopy(),
                Rotation = this.Rotation?.DeepCopy(),
                UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
                Contour=this.Contour?.DeepCopy(),
                Height=this.Height,
                NotGenerate=this.NotGenerate,
                Slabs=this.Slabs?.Select(l=>l.DeepCopy()).ToList(),
                Walls=this.Walls?.Select(l=>l.DeepCopy()).ToList()
            };

        /// <summary>
        /// Order is category, then name, then Name. Example: user data {"category": "Parking",
        /// "name": "P1"} gives "Parking", {"name": "P1"} gives "P1", and empty or null user data
        /// gives Name. A key that is present but holds null returns null rather than falling
        /// through.
        /// </summary>
        public string GetName() 
        {
            if (UserData == null || UserData.Count == 0)
            {
                return Name;
            }

            // если есть категория, берем именно ее
            if (UserData.ContainsKey(CATEGORY))
            {
                return UserData[CATEGORY] as string;
            }

            if (UserData.ContainsKey(NAME))
            {
                return UserData[NAME] as string;
            }

            return Name;
        }
    }
}
