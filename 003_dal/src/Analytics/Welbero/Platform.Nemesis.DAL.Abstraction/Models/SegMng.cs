/*
 * Pairs a list of integer parent ids with a list of float alphas; DeepCopy builds new lists
 * holding the same numbers, and a null list stays null in the copy.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public class SegMng : IDeepCopy<SegMng>
    {
        [JsonProperty(PropertyName = "parent_ids")]
        public List<int> ParentIds { get; set; }

        public List<float> Alphas { get; set; }

        public SegMng DeepCopy()
        {
            return new SegMng
            {
                ParentIds = ParentIds?.Select(o => o).ToList(),
                Alphas = Alphas?.Select(o => o).ToList()
            };
        }
    }
}
