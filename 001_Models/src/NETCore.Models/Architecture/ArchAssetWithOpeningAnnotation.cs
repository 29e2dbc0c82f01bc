/*
 * Describes a placeable asset such as a door, window or opening, with its opening sizes, host
 * binding and vertical offset. Both nested enums serialize through Newtonsoft.Json as member names
 * rather than numbers.
 */
using Models.Architecture.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Models.Architecture
{
    public class ArchAssetWithOpeningAnnotation
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ArchAssetType
        {
            Unknown,
            Door,
            LiftDoor,
            Object3D,
            Window,
            Opening,
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public enum HostBinding
        {
            Center,
            Out,
            Inter,
        }

        public HostBinding Binding { get; set; }

        public OpeningSize OpeningSize { get; set; }

        public OpeningSize DisplayOpeningSize { get; set; }

        /// <summary>
        /// Always written and read under the key assetIdentity, whatever naming convention the
        /// serializer applies.
        /// </summary>
        [JsonProperty(PropertyName = "assetIdentity")]
        public string AssetIdentity { get; set; }

        public string DisplayName { get; set; }

        public double VerticalOffset { get; set; }

        public string Unit { get; set; }
        public ArchAssetType Type { get; set; }
    }
}
