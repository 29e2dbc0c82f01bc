/*
 * A MongoDB map record keyed by ID, holding a Buildings string, a list of BaseBuilding objects, an
 * image byte array, an Images list and timestamps. DeepCopy gives the copy its own MapImage array
 * and deep-copies each BaseBuilding. A null Images list becomes empty in the copy, while a null
 * Buildings3D stays null.
 */
using MongoDB.Bson.Serialization.Attributes;
using Platform.Nemesis.DAL.Abstration.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class MapDataDB : IDeepCopy<MapDataDB>, ICreationAndUpdating
    {
        [BsonId]
        public string ID { get; set; }
        public string Url { get; set; }
        public string Buildings { get; set; }
        public List<BaseBuilding> Buildings3D { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime UpdatingTime { get; set; }
        public byte[] MapImage { get; set; }
        public bool IsContextFailed { get; set; }
        public List<string> Images { get; set; }

        public MapDataDB DeepCopy()
        {
            return new MapDataDB
            {
                ID = ID,
                Url = Url,
                Buildings = Buildings,
                Buildings3D = Buildings3D?.Select(l => l.DeepCopy()).ToList(),
                CreationTime = CreationTime,
                UpdatingTime = UpdatingTime,
                MapImage = MapImage?.ToArray(),
                IsContextFailed = IsContextFailed,
                Images = Images?.Select(l => l).ToList() ?? new List<string>()
            };
        }
    }
}
