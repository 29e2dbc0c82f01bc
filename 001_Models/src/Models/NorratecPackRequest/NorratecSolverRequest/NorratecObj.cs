/*
 * A named objective with a float weight, under the JSON keys name and weight.
 */
using Newtonsoft.Json;

namespace Models.Norratec
{
    public sealed class NorratecObj
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("weight")]
        public float Weight { get; set; }
    }
}
