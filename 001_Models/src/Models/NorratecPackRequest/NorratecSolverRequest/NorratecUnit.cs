/*
 * A packing unit read from the keys h, w and cost; H and W are integers and Cost is a float.
 */
using Newtonsoft.Json;

namespace Models.Norratec
{
    public sealed class NorratecUnit
    {
        [JsonProperty("h")]
        public int H { get; set; }

        [JsonProperty("w")]
        public int W { get; set; }

        [JsonProperty("cost")]
        public float Cost { get; set; }
    }
}
