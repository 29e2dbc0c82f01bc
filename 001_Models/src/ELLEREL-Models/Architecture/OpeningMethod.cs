/*
 * Ways an opening operates, serialized as names such as "Sliding" rather than 4.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Architecture
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OpeningMethod
    {
        Unknown,
        Hinged,
        Swing,
        Revolving,
        Sliding,
        Folded
    }
}
