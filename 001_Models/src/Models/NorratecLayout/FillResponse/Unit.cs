/*
 * Groups rooms into one unit by listing their ids under room_ids, with a unit type.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class Unit
    {
        [JsonProperty(PropertyName = "room_ids")]
        public List<int> RoomIds { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
    }
}
