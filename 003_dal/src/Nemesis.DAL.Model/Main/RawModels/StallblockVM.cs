/*
 * A MongoDB-mapped region with a type tag and a 2D outline; RawLayout stores it in its Regions
 * list. DeepCopy copies its position, its rotation and each contour point.
 */
using Models;
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class StallblockVM:
        PositionObject,
        IDeepCopy<StallblockVM>
    {
        /// <summary>
        /// A null contour stays null in copies.
        /// </summary>
        public List<Point2DDB> Contour { get; set; }

        public string Type { get; set; }

        public StallblockVM DeepCopy()=>
            new StallblockVM
            {
                Uuid = this.Uuid,
                Position = this.Position?.DeepCopy(),
                Rotation=this.Rotation?.DeepCopy(),
                Type=this.Type,
                Contour=this.Contour?.Select(l=>l.DeepCopy()).ToList()
            };
    }
}
