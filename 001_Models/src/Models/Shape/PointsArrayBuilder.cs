/*
 * Point winding direction; CCW is zero and hence the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Shape
{
    public enum Orientation
    {
        CCW, // ПРОТИВ
        CW,  // ПО
    }
}
