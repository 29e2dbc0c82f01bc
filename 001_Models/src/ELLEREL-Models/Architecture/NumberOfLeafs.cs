/*
 * Leaf counts, serialized by name; No is the zero default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Architecture
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum NumberOfLeafs
    {
        No,
        Single,
        Double,
        Many
    }
}
