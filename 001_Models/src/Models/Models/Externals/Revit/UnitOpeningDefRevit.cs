using System;
using Newtonsoft.Json;

namespace Models.Externals.Revit
{
    public sealed class UnitOpeningDefRevit:IDeepCopy<UnitOpeningDefRevit>
    {
        /// <summary>
        /// Lowercase forms match the strings produced by Extentions.ConvertOpeningType. The Is*
        /// checks below ignore case.
        /// </summary>
        public const string Opening = "opening";
        public const string Door = "door";
        public const string Window = "window";

        public const string DirLeft = "left";
        public const string DirRight = "right";

        [JsonProperty(PropertyName = "cent_relat_pos")]
        public float CentRelatPos { get; set; } // Position of the window relative to the middle of the zone between the ends of the wall (meters from the center to the right end, it should be negative)
        public float Width { get; set; } // Width of the window opening
        public string Dir { get; set; } // left | right - from what end of the wall to start sizing from.
        public string Type { get; set; } // window | door | opening
        [JsonProperty(PropertyName = "wall_id")]
        public int WallId { get; set; } // Is always -1 as the opening exists in the separated list (if it came from API), but if it was taken from the separated list and assigned to the paret in GH then we know it.
        [JsonProperty(PropertyName = "asset_identity")]
        public string AssetIdentity { get; set; } // Asset identity of the opening, is not transferred into door or window on Revit side yet.
        public float Height { get; set; } // height of the opening
        public float Offset { get; set; } // (Sill height) offset from the zero level of the parent (if top it is like +3,2 by z as a case)
        public Int32 Id { get; set; } // Incremental ordered Id

        public bool IsOpening()
        {
            // Type must be non-null, since the instance Equals is called on it.
            return Type.Equals(Opening, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsWindow()
        {
            return Type.Equals(Window, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsDoor()
        {
            return Type.Equals(Door, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// All members are value types or strings, so this copy shares nothing mutable with the
        /// source.
        /// </summary>
        public UnitOpeningDefRevit DeepCopy()
        {
            return new UnitOpeningDefRevit
            {
                CentRelatPos = this.CentRelatPos, Width = this.Width,
                Dir = this.Dir, Type = this.Type,
                WallId = this.WallId, AssetIdentity = this.AssetIdentity,
                Offset = this.Offset, Height = this.Height,
                Id = this.Id
            };
        }
    }
}
