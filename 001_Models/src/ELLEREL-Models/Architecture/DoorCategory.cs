/*
 * Door categories, written to JSON by name through StringEnumConverter, so Lift becomes "Lift"
 * rather than 4.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Architecture
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DoorCategory
    {
        Unknown,
        Interior,
        Exterior,
        Balcony,
        Lift,
        Opening
    }
}
