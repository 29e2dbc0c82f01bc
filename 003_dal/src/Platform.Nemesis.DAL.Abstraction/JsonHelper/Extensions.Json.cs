using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DesignData.FileHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace DesignData.JsonHelper
{
    public static class Extensions
    {
        /// <summary>
        /// Shared defaults: camelCase property names and enums written as their names rather than
        /// numbers.
        /// </summary>
        private static readonly JsonSerializerSettings _jsonSerializerSettings =
            new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                Converters =
                    new List<JsonConverter>
                    {
                        new StringEnumConverter(),
                    }
            };

        /// <summary>
        ///     Checks if Token value is <see cref="string.Empty" />, <see langword="null" /> or <see langword="undefined" />
        ///     depending on <see cref="JToken.Type" />.
        /// </summary>
        /// <param name="token">The (Json) token to validate.</param>
        public static bool IsNullOrEmpty(this JToken token)
        {
            // Empty arrays and objects count as empty; numbers, booleans and whitespace-only
            // strings do not.
            return token == null ||
                   token.Type == JTokenType.Array && !token.HasValues ||
                   token.Type == JTokenType.Object && !token.HasValues ||
                   token.Type == JTokenType.String && token.ToString() == string.Empty ||
                   token.Type == JTokenType.Null ||
                   token.Type == JTokenType.Undefined;
        }

        /// <summary>
        ///     Serialize to json string using the <see cref="_jsonSerializerSettings" />.
        /// </summary>
        public static string AsJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj, _jsonSerializerSettings);
        }

        /// <summary>
        ///     Serialize to json string using the specified <see cref="JsonSerializerSettings" />.
        /// </summary>
        /// <param name="jsonSerializerSettings">Nullable, this is used if specified otherwise <see cref="_jsonSerializerSettings" /> will be used.</param>
        public static string AsJson(this object obj, JsonSerializerSettings jsonSerializerSettings)
        {
            // A null settings argument falls back to the shared defaults instead of Json.NET's
            // own.
            return JsonConvert.SerializeObject(obj, jsonSerializerSettings ?? _jsonSerializerSettings);
        }

        /// <summary>
        ///     Deserialize from json string using  <see cref="_jsonSerializerSettings" />
        /// </summary>
        public static T FromJson<T>(this string json) where T : class
        {
            return JsonConvert.DeserializeObject<T>(json, _jsonSerializerSettings);
        }

        /// <summary>
        ///     Writes the serialized object to a text file as json using <see cref="_jsonSerializerSettings" />.
        /// </summary>
        public static void WriteJson<T>(this T data, string filePath)
        {
            // FileMode.Create overwrites an existing file and creates a missing one.
            using (StreamWriter file = new StreamWriter(new FileStream(filePath, FileMode.Create)))
            {
                string contents = JsonConvert.SerializeObject(data, Formatting.None, _jsonSerializerSettings);
                // Formatting.None keeps the JSON on one line, followed by a single line
                // terminator.
                file.WriteLine(contents);
                file.Close();
            }
        }

        /// <summary>
        ///     Serialize data to a Json format.
        /// </summary>
        /// <param name="value">The data to serialize.</param>
        /// <param name="formatting">Use <see cref="Formatting.Indented" /> or not. </param>
        public static string ToJson(this object value, Formatting formatting = Formatting.Indented)
        {
            // Null yields an empty string, not the text "null" that AsJson produces.
            if (value == null) return string.Empty;

            return JsonConvert.SerializeObject(value, formatting, _jsonSerializerSettings);
        }

        /// <summary>
        /// The caller owns the returned TempFile and must dispose it to delete the file.
        /// </summary>
        public static async Task<TempFile> SaveToTemporaryFileAsync(this byte[] resource)
        {
            TempFile file = new TempFile();
            try
            {
                using (FileStream fileStream = file.FileInfo.OpenWrite())
                using (MemoryStream stream = new MemoryStream(resource))
                {
                    await stream.CopyToAsync(fileStream);
                }
            }
            catch
            {
                // On a failed copy the partly written temp file is deleted before the exception
                // propagates.
                file.Dispose();
                throw;
            }
            return file;
        }
    }
}
