/*
 * Solver input: element offsets plus annotated elements. In the offsets, max_offset, min_offset
 * and min_width use snake-case JSON keys, while Edge and Elements keep their property names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class NorratecSolverData
    {
        public NorratecElementOffsets Offsets { get; set; }
        public List<NorratecAssetAnnotation> Elements { get; set; }
    }

    public sealed class NorratecElementOffsets
    {
        public float Edge { get; set; }

        [JsonProperty(PropertyName = "max_offset")]
        public float MaxOffset { get; set; }

        [JsonProperty(PropertyName = "min_offset")]
        public float MinOffset { get; set; }

        [JsonProperty(PropertyName = "min_width")]
        public float MinWidth { get; set; }

        public float Elements { get; set; } //общее смещение элемента в плане
    }
}
