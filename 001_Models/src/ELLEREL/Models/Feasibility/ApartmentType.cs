/*
 * Apartment types serialized by StringEnumConverter, which writes EnumMember values:
 * TwoBedsFourPersons becomes "2b4p", while Unknown and Studio keep their names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Models.Feasibility
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ApartmentType
    {
        Unknown,
        Studio,
        /// <summary>
        /// Reading "1b2p" from JSON maps back to OneBedTwoPersons.
        /// </summary>
        [EnumMember(Value = "1b2p")]
        OneBedTwoPersons,
        [EnumMember(Value = "2b3p")]
        TwoBedsThreePersons,
        [EnumMember(Value = "2b4p")]
        TwoBedsFourPersons,
        [EnumMember(Value = "3b5p")]
        ThreeBedsFivePersons,
        [EnumMember(Value = "3b6p")]
        ThreeBedsSixPersons
    }
}
