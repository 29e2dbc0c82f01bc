/*
 * Holds a set of nested numeric lists (contour points, edge groups, furniture contours and
 * centers), several flags, and a string-keyed map of SegMng entries, with JsonProperty giving
 * their snake_case JSON keys. BsonIgnoreExtraElements lets MongoDB reads skip stored fields that
 * have no matching property. DeepCopy rebuilds every list level and clones each SegMng through its
 * own DeepCopy, so the copy shares no mutable collection with the source.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public class AM : IDeepCopy<AM>
    {
        public List<List<double>> Contour { get; set; }

        public List<float> Ox { get; set; }

        [JsonProperty(PropertyName = "is_angle_unit")]
        public bool IsAngleUnit { get; set; }

        [JsonProperty(PropertyName = "central_room_id")]
        public int CentralRoomId { get; set; }

        [JsonProperty(PropertyName = "flip_horizontal")]
        public bool FlipHorizontal { get; set; }

        [JsonProperty(PropertyName = "flip_vertical")]
        public bool FlipVertical { get; set; }

        public bool Simplify { get; set; }

        [JsonProperty(PropertyName = "main_edges")]
        public List<List<List<double>>> MainEdges { get; set; }

        [JsonProperty(PropertyName = "addit_edges")]
        public List<List<List<double>>> AdditEdges { get; set; }

        [JsonProperty(PropertyName = "furniture_cont")]
        public List<List<List<double>>> FurnitureCont { get; set; }

        [JsonProperty(PropertyName = "seg_mng")]
        public Dictionary<string, SegMng> SegMng { get; set; }

        [JsonProperty(PropertyName = "revit_rooms_centers")]
        public List<List<double>> RevitRoomsCenters { get; set; }

        /// <summary>
        /// Null collections stay null in the copy rather than becoming empty. Example: Contour
        /// [[0,0],[3,4]] yields new outer and inner lists holding 0,0 and 3,4, so setting the
        /// copy's Contour[1][0] to 5 leaves the source at 3. Each SegMng value must be non-null,
        /// since DeepCopy is called on it without a null check.
        /// </summary>
        public AM DeepCopy()
        {
            return new AM
            {
                Contour = Contour?.Select(o => o.Select(oo => oo).ToList()).ToList(),
                Ox = Ox?.Select(o => o).ToList(),
                IsAngleUnit = IsAngleUnit,
                CentralRoomId = CentralRoomId,
                FlipHorizontal = FlipHorizontal,
                FlipVertical = FlipVertical,
                Simplify = Simplify,
                MainEdges = MainEdges?.Select(o => o.Select(oo => oo.Select(ooo => ooo).ToList()).ToList()).ToList(),
                AdditEdges = AdditEdges?.Select(o => o.Select(oo => oo.Select(ooo => ooo).ToList()).ToList()).ToList(),
                FurnitureCont = FurnitureCont?.Select(o => o.Select(oo => oo.Select(ooo => ooo).ToList()).ToList()).ToList(),
                SegMng = SegMng?.ToDictionary(o => o.Key, o => o.Value.DeepCopy()),
                RevitRoomsCenters = RevitRoomsCenters?.Select(o => o.Select(oo => oo).ToList()).ToList()
            };
        }
    }
}
