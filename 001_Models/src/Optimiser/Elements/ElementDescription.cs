/*
 * Describes an element for optimisation by type, profile, span and step limits and GammaM0.
 * Json.NET writes and reads the Type as its enum name text rather than as a number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.SteelService
{
    public sealed class ElementDescription
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public ElementType Type { get; set; }
        public ProfileDescription Profile { get; set; }
        public SpanLimits SpanLimits { get; set; }
        public StepLimits StepLimits { get; set; }
        public double GammaM0 { get; set; }
    }
}
