/*
 * Holds a flat set of float, int, double and bool tuning values for a solver. They are exchanged
 * as JSON under fixed snake_case keys and loaded from stored documents that may carry elements
 * this class does not declare. GetDefault builds a new instance with preset values, and DeepCopy
 * duplicates one field by field. Every field is a value type, so the copy shares no state with its
 * source. UnitsPreset holds one of these as SolverConfig and copies it through this DeepCopy.
 */
using Platform.Nemesis.DAL.Models;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// Store configuration for quilt puzzle solver
    /// </summary>
    [MongoDB.Bson.Serialization.Attributes.BsonIgnoreExtraElements]
    public class PuzzleSolverConfig : IDeepCopy<PuzzleSolverConfig>
    {
        /// <summary>
        /// JsonProperty steers only Newtonsoft.Json, so these keys fix the JSON contract while BSON
        /// element names come from the MongoDB driver's own mapping; renaming a property has to be
        /// checked on both sides.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "linear_graph_threshold")]
        public float LinearGraphThreshold { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "corner_out_threshold")]
        public float CornerOutThreshold { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "corner_inn_threshold")]
        public float CornerInnThreshold { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "max_inter_path_num")]
        public int MaxInterPathNum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cover_weight")]
        public float CoverWeight { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "out_weight")]
        public float OutWeight { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "over_weight")]
        public float OverWeight { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "corner_cover_weight")]
        public float CornerCoverWeight { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "corner_out_weight")]
        public float CornerOutWeight { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "corner_over_weight")]
        public float CornerOverWeight { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "loss_mix_weight")]
        public float LossMixWeight { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "get_n_first_paths")]
        public int GetNFirstPaths { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "get_n_best_corners")]
        public int GetNBestCorners { get; set; }

        /// <summary>
        /// Typed double, so GetDefault's integer literal 14 is widened to 14.0; this class fixes no
        /// unit for it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ortools_mix_time_limit")]
        public double OrtoolsMixTimeLimit { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "precise_unit_mix")]
        public bool PreciseUnitMix { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "inner_empty_zones_mean_unit_count")]
        public double InnerEmptyZonesMeanUnitCount { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "outer_empty_zones_mean_unit_count")]
        public double OuterEmptyZonesMeanUnitCount { get; set; }
        /// <summary>
        /// Return the default version of puzzle solver config
        /// </summary>
        /// <returns>PuzzleSolverConfig</returns>
        public static PuzzleSolverConfig GetDefault() {
            // Each call returns a new object, so a caller may change the result without affecting
            // anyone else. A plain constructor call, or a JSON body with missing keys, leaves
            // those fields at 0 or false rather than at these values, e.g. PreciseUnitMix false
            // and GetNFirstPaths 0.
            return new PuzzleSolverConfig() {
                LinearGraphThreshold = 0.45f,
                CornerOutThreshold = 0.8f,
                CornerInnThreshold = 0.8f,
                MaxInterPathNum = 1000000,
                CoverWeight = 0.8f,
                OutWeight = 0.9f,
                OverWeight = 1f,
                CornerCoverWeight = 1f,
                CornerOutWeight = 0.5f,
                CornerOverWeight = 1.3f,
                LossMixWeight = 0f,
                GetNFirstPaths = 25,
                GetNBestCorners = 25,
                OrtoolsMixTimeLimit = 14,
                PreciseUnitMix = true,
                InnerEmptyZonesMeanUnitCount = 2.0,
                OuterEmptyZonesMeanUnitCount = 2.5
            };
        }
        /// <summary>
        /// A property added to this class must also be listed here, otherwise the copy returns it
        /// at 0 or false. A member-for-member copy is enough because no field refers to another
        /// object.
        /// </summary>
        public PuzzleSolverConfig DeepCopy()
        {
            return new PuzzleSolverConfig()
            {
                LinearGraphThreshold = this.LinearGraphThreshold,
                CornerOutThreshold = this.CornerOutThreshold,
                CornerInnThreshold = this.CornerInnThreshold,
                MaxInterPathNum = this.MaxInterPathNum,
                CoverWeight = this.CoverWeight,
                OutWeight = this.OutWeight,
                OverWeight = this.OverWeight,
                CornerCoverWeight = this.CornerCoverWeight,
                CornerOutWeight = this.CornerOutWeight,
                CornerOverWeight = this.CornerOverWeight,
                LossMixWeight = this.LossMixWeight,
                GetNFirstPaths = this.GetNFirstPaths,
                GetNBestCorners = this.GetNBestCorners,
                OrtoolsMixTimeLimit = this.OrtoolsMixTimeLimit,
                PreciseUnitMix = this.PreciseUnitMix,
                InnerEmptyZonesMeanUnitCount = this.InnerEmptyZonesMeanUnitCount,
                OuterEmptyZonesMeanUnitCount = this.OuterEmptyZonesMeanUnitCount
            };
        }
    }
}
