/*
 * Writes Guid values to JSON as upper-case text through Newtonsoft.Json and leaves reading to the
 * serializer's default handling.
 */
using System;

namespace Platform.Nemesis.DAL.Models
{
    public class UpperCaseGuidConverter : Newtonsoft.Json.JsonConverter
    {
        public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
        {
            var guid = (Guid)value;
            // Note: No null check -- mostly because this converter never sets CanConvert to true for Nullable<Guid> objects

            string output = guid.ToString().ToUpper();
            // Guid.ToString gives the hyphenated 36-character form, so only the letter case
            // changes; value must be a boxed Guid, or the cast above throws.
            writer.WriteValue(output);
        }
        public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
        {
            throw new NotImplementedException("UpperCaseGuidConverter: Unnecessary because CanRead is false. The type will skip the converter.");
        }
        public override bool CanRead
        {
            get { return false; }
        }
        public override bool CanConvert(Type objectType)
        {
            // Matches Guid exactly, so Guid? is not picked up when this converter is registered on
            // the serializer.
            return (objectType == typeof(Guid));
        }
    }
}
