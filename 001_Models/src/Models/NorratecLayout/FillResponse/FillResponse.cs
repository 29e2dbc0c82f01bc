/*
 * Maps a layout fill result from JSON: the outer contour as coordinate lists, plus modules, units
 * and rooms, under lowercase keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class FillResponse
    {
        [JsonProperty(PropertyName = "contour")]
        public List<List<double>> Contour { get; set; }

        [JsonProperty(PropertyName = "modules")]
        public List<Module> Modules { get; set; }

        [JsonProperty(PropertyName = "units")]
        public List<Unit> Units { get; set; }

        [JsonProperty(PropertyName = "rooms")]
        public List<Room> Rooms { get; set; }
    }
}
