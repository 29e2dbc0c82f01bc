/*
 * Holds a zoom level, latitude and longitude. BsonId makes Zoom the stored document's _id, and
 * DeepCopy copies all three doubles.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class MapLocation : IDeepCopy<MapLocation>
    {
        [BsonId]
        public double Zoom { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public MapLocation DeepCopy()
        {
            return new MapLocation
            {
                Zoom = Zoom,
                Latitude = Latitude,
                Longitude = Longitude
            };
        }
    }
}
