/*
 * Room descriptions in two shapes. UnitRoomDefRevit lists walls by int ids. UnitRoomDef2Revit adds
 * a unique id, a nullable element id, a MathNet Point2D and boundaries as long ids.
 * UnitRoomConstraintsRevit holds size and ratio lists.
 */
using MathNet.Spatial.Euclidean;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Models.Externals.Revit
{
    public sealed class UnitRoomDefRevit
    {
        public List<int> Walls { get; set; }
        public int Id { get; set; }
        public string Label { get; set; }
        public bool IsOutsideContour { get; set; }
    }
    /// <summary>
    /// Label and UniqueId start as empty strings. Boundaries and RoomPoint have no initializer.
    /// </summary>
    public sealed class UnitRoomDef2Revit
    {
        public string Label { get; set; } = string.Empty;
        public int Id { get; set; }
        public string UniqueId { get; set; } = string.Empty;
        public bool IsOutsideContour { get; set; }
        public long? ElementId { get; set; }
        public Point2D RoomPoint { get; set; }
        public List<long> Boundaries { get; set; }
    }

    /// <summary>
    /// Only the size lists are renamed in JSON, to "size_x" and "size_y"; Ratio keeps its member
    /// name as the key.
    /// </summary>
    public sealed class UnitRoomConstraintsRevit
    {
        [JsonProperty(PropertyName = "size_x")]
        public List<float> SizeX { get; set; }
        [JsonProperty(PropertyName = "size_y")]
        public List<float> SizeY { get; set; }
        public List<float> Ratio { get; set; }
    }
}
