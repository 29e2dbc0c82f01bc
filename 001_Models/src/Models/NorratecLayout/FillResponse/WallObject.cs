/*
 * An item on a module object: a string id, unlike the integer ids elsewhere, a single Origin
 * value, a type and a width.
 */
using Newtonsoft.Json;

namespace Models.Norratec
{
    public sealed class WallObject
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "origin")]
        public double Origin { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "width")]
        public double Width { get; set; }
    }
}
