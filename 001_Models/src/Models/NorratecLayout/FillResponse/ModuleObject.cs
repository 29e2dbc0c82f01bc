/*
 * One object within a module, read from JSON: an id, two coordinate lists under the keys fst and
 * snd, a thickness, a type and nested WallObject items.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class ModuleObject
    {
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "fst")]
        public List<double> First { get; set; }

        [JsonProperty(PropertyName = "snd")]
        public List<double> Second { get; set; }

        [JsonProperty(PropertyName = "thick")]
        public double Thickness { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "objects")]
        public List<WallObject> Objects { get; set; }
    }
}
