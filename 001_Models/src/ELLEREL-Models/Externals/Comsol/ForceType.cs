/*
 * Force application modes serialized by name via StringEnumConverter; GlobalSystem is the zero
 * default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Externals.Comsol
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ForceType
    {
        GlobalSystem,
        EdgesVerticalPlane,
        BoundarySystem,
        SurfaceVerticalPlane
    }
}
