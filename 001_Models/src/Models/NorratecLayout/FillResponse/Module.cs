/*
 * One module in a fill result: its type, its direction read from the module_direction key, its
 * contour points and the objects inside it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class Module
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "module_direction")]
        public string Direction { get; set; }

        [JsonProperty(PropertyName = "contour")]
        public List<List<double>> Contour { get; set; }

        [JsonProperty(PropertyName = "objects")]
        public List<ModuleObject> Objects { get; set; }
    }
}
