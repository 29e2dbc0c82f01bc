/*
 * One room in a fill result. The JSON key objects fills Walls, a list of integer ids, alongside
 * the room type.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class Room
    {
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "objects")]
        public List<int> Walls { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
    }
}
