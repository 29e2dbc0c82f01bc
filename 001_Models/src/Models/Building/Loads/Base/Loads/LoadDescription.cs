/*
 * Gives a load type and a QEd value; StringEnumConverter writes the type as its enum name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Loads
{
    public sealed class LoadDescription
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public Case.LoadType Type { get; set; }

        public double QEd { get; set; }
    }
}
