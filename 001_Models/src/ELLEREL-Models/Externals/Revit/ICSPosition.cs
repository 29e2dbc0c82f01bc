/*
 * Coordinate system placement: an origin, X and Z axes, and a Flip vector, with get-only flip
 * flags marked JsonIgnore.
 */
using Models.Architecture.Common;
using Newtonsoft.Json;

namespace Models.Externals.Revit
{
    public interface ICSPosition
    {
        Position Origin { get; set; }
        Position AxisX { get; set; }
        Position AxisZ { get; set; }
        Position Flip { get; set; }
        [JsonIgnore]
        bool IsFlipX { get; }
        [JsonIgnore]
        bool IsFlipY { get; }
    }
}
