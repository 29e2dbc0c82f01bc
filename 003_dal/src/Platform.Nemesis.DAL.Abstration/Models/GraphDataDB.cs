/*
 * Defines settings and graph records that are stored in MongoDB and exchanged as JSON. Each record
 * has a DeepCopy that builds a new instance field by field. Nested objects and lists are copied by
 * calling their own DeepCopy, so a copy of GBPuzzleSolverSettingsData, EdgeRelationData or
 * GraphDataDB shares no mutable child with its source, as long as the children's DeepCopy does the
 * same. Null children stay null in the copy, except in GraphDataDB, which turns null node or edge
 * lists into empty ones. Every class here carries BsonIgnoreExtraElements.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SpatialUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// BsonIgnoreExtraElements makes the MongoDB driver skip stored fields that have no matching
    /// property instead of throwing. The same holds for every class below.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class GBNodeSettingsData : IDeepCopy<GBNodeSettingsData>
    {
        public double Radius { get; set; }
        /// <summary>
        /// JsonProperty names affect only Newtonsoft JSON, not the BSON mapping. Radius has no
        /// attribute, so its JSON key is the C# name.
        /// </summary>
        [JsonProperty(PropertyName = "end_width")]
        public double EndWidth { get; set; }
        /// <summary>
        /// Both members are doubles, so a member-wise copy is already independent of the source.
        /// </summary>
        public GBNodeSettingsData DeepCopy()
        {
            return new GBNodeSettingsData
            {
                Radius = Radius,
                EndWidth = EndWidth
            };
        }
    }

    /// <summary>
    /// Holds one width per side. DeepCopy is a flat copy because both members are value types.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class GBEdgeSettingsData : IDeepCopy<GBEdgeSettingsData>
    {
        [JsonProperty(PropertyName = "width_left")]
        public double WidthLeft { get; set; }
        [JsonProperty(PropertyName = "width_right")]
        public double WidthRight { get; set; }
        public GBEdgeSettingsData DeepCopy()
        {
            return new GBEdgeSettingsData
            {
                WidthLeft = WidthLeft,
                WidthRight = WidthRight
            };
        }
    }

    /// <summary>
    /// Has a single JSON-renamed value. DeepCopy copies it directly.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class GBSettingsData : IDeepCopy<GBSettingsData>
    {
        [JsonProperty(PropertyName = "circulation_width")]
        public double CirculationWidth { get; set; }
        public GBSettingsData DeepCopy()
        {
            return new GBSettingsData
            {
                CirculationWidth = CirculationWidth
            };
        }
    }

    /// <summary>
    /// Neither property is renamed for JSON, so the JSON keys are the C# names.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class GBBuildingSettingsData : IDeepCopy<GBBuildingSettingsData>
    {
        public double FloorHeight { get; set; }
        public int FloorCount { get; set; }
        public GBBuildingSettingsData DeepCopy()
        {
            return new GBBuildingSettingsData
            {
                FloorHeight = FloorHeight,
                FloorCount = FloorCount
            };
        }
    }

    /// <summary>
    /// Combines solver tuning with a unit mix and a preset id.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class GBPuzzleSolverSettingsData : IDeepCopy<GBPuzzleSolverSettingsData>
    {
        public bool AutoDistribute { get; set; }
        /// <summary>
        /// Copied through SolverConfigData.DeepCopy, so a copy gets its own config object, or null
        /// when the source has none.
        /// </summary>
        public SolverConfigData SolverConfig { get; set; }
        public string UnitsPresetId { get; set; }
        /// <summary>
        /// Each UnitMixFront entry is deep-copied, so changing a copy's percentages or ids leaves
        /// the source list untouched.
        /// </summary>
        public List<UnitMixFront> UnitMix { get; set; }
        public GBPuzzleSolverSettingsData DeepCopy()
        {
            return new GBPuzzleSolverSettingsData
            {
                AutoDistribute = AutoDistribute,
                SolverConfig = SolverConfig?.DeepCopy(),
                UnitsPresetId = UnitsPresetId,
                UnitMix = UnitMix?.Select(l => l.DeepCopy()).ToList()
            };
        }
    }

    /// <summary>
    /// Solver tuning values, sent as one JSON object with snake_case keys. Every member is a value
    /// type, so DeepCopy is a member-wise copy of all seventeen fields.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class SolverConfigData : IDeepCopy<SolverConfigData>
    {
        [JsonProperty(PropertyName = "linear_graph_threshold")]
        public double LinearGraphThreshold { get; set; }
        [JsonProperty(PropertyName = "corner_out_threshold")]
        public double CornerOutThreshold { get; set; }
        [JsonProperty(PropertyName = "corner_inn_threshold")]
        public double CornerInnThreshold { get; set; }
        [JsonProperty(PropertyName = "max_inter_path_num")]
        public double MaxInterPathNum { get; set; }
        [JsonProperty(PropertyName = "cover_weight")]
        public double CoverWeight { get; set; }
        [JsonProperty(PropertyName = "out_weight")]
        public double OutWeight { get; set; }
        [JsonProperty(PropertyName = "over_weight")]
        public double OverWeight { get; set; }
        [JsonProperty(PropertyName = "corner_cover_weight")]
        public double CornerCoverWeight { get; set; }
        [JsonProperty(PropertyName = "corner_out_weight")]
        public double CornerOutWeight { get; set; }
        [JsonProperty(PropertyName = "corner_over_weight")]
        public double CornerOverWeight { get; set; }
        [JsonProperty(PropertyName = "loss_mix_weight")]
        public double LossMixWeight { get; set; }
        [JsonProperty(PropertyName = "get_n_first_paths")]
        public double GetNFirstPaths { get; set; }
        [JsonProperty(PropertyName = "get_n_best_corners")]
        public double GetNBestCorners { get; set; }
        [JsonProperty(PropertyName = "ortools_mix_time_limit")]
        public double OrtoolsMixTimeLimit { get; set; }
        /// <summary>
        /// PreciseUnitMix is the only bool here. Every other setting, the count-like ones included,
        /// is a double.
        /// </summary>
        [JsonProperty(PropertyName = "precise_unit_mix")]
        public bool PreciseUnitMix { get; set; }
        [JsonProperty(PropertyName = "inner_empty_zones_mean_unit_count")]
        public double InnerEmptyZonesMeanUnitCount { get; set; }
        [JsonProperty(PropertyName = "outer_empty_zones_mean_unit_count")]
        public double OuterEmptyZonesMeanUnitCount { get; set; }
        public SolverConfigData DeepCopy()
        {
            return new SolverConfigData
            {
                LinearGraphThreshold = LinearGraphThreshold,
                CornerOutThreshold = CornerOutThreshold,
                CornerInnThreshold = CornerInnThreshold,
                MaxInterPathNum = MaxInterPathNum,
                CoverWeight = CoverWeight,
                OutWeight = OutWeight,
                OverWeight = OverWeight,
                CornerCoverWeight = CornerCoverWeight,
                CornerOutWeight = CornerOutWeight,
                CornerOverWeight = CornerOverWeight,
                LossMixWeight = LossMixWeight,
                GetNFirstPaths = GetNFirstPaths,
                GetNBestCorners = GetNBestCorners,
                OrtoolsMixTimeLimit = OrtoolsMixTimeLimit,
                PreciseUnitMix = PreciseUnitMix,
                InnerEmptyZonesMeanUnitCount = InnerEmptyZonesMeanUnitCount,
                OuterEmptyZonesMeanUnitCount = OuterEmptyZonesMeanUnitCount
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class UnitMixFront : IDeepCopy<UnitMixFront>
    {
        public double Percent { get; set; }
        public List<string> UnitIds { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// UnitIds is rebuilt as a new list holding the same strings. Strings are immutable, so
        /// adding to or removing from the copy's list cannot affect the source. A null list stays
        /// null.
        /// </summary>
        public UnitMixFront DeepCopy()
        {
            return new UnitMixFront
            {
                Percent = Percent,
                UnitIds = UnitIds?.Select(l => l).ToList(),
                Type = Type,
            };
        }
    }

    /// <summary>
    /// Links two NodeLinkDB ends, each pairing an id string with a numeric value. Both ends are
    /// deep-copied, and either may be null.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class EdgeRelationData : IDeepCopy<EdgeRelationData>
    {
        public string Uuid { get; set; }
        public NodeLinkDB From { get; set; }
        public NodeLinkDB To { get; set; }
        public EdgeRelationData DeepCopy()
        {
            return new EdgeRelationData
            {
                Uuid = Uuid,
                From = From?.DeepCopy(),
                To = To?.DeepCopy()
            };
        }
    }

    /// <summary>
    /// Both members are immutable or value types, so this copy is complete.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class NodeLinkDB : IDeepCopy<NodeLinkDB>
    {
        public string Uuid { get; set; }
        public double Value { get; set; }
        public NodeLinkDB DeepCopy()
        {
            return new NodeLinkDB
            {
                Uuid = Uuid,
                Value = Value
            };
        }
    }

    /// <summary>
    /// A graph stored as flat lists of nodes and edges. Edges name their endpoints with strings
    /// rather than holding node objects.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class GraphDataDB : IDeepCopy<GraphDataDB>
    {
        public string Uuid { get; set; }
        public List<NodeDataDB> Nodes { get; set; }
        public List<EdgeDataDB> Edges { get; set; }
        /// <summary>
        /// Unlike the other copies in this file, a null Nodes or Edges becomes an empty list, so a
        /// copy can always be enumerated without a null check. For example, a graph read with no
        /// Edges field yields a copy with zero edges rather than null.
        /// </summary>
        public GraphDataDB DeepCopy()
        {
            return new GraphDataDB
            {
                Uuid = Uuid,
                Nodes = Nodes?.Select(l => l.DeepCopy()).ToList() ?? new List<NodeDataDB>(),
                Edges = Edges?.Select(l => l.DeepCopy()).ToList() ?? new List<EdgeDataDB>()
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class NodeDataDB : IDeepCopy<NodeDataDB>
    {
        public string Uuid { get; set; }
        /// <summary>
        /// Position is copied through Point3DDB.DeepCopy when present and stays null otherwise.
        /// </summary>
        public Point3DDB Position { get; set; }
        public NodeDataDB DeepCopy()
        {
            return new NodeDataDB
            {
                Uuid = Uuid,
                Position = Position?.DeepCopy()
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class EdgeDataDB : IDeepCopy<EdgeDataDB>
    {
        public string Uuid { get; set; }
        /// <summary>
        /// From and To are plain strings, so the copy can share them with the source.
        /// </summary>
        public string From { get; set; }
        public string To { get; set; }
        public EdgeDataDB DeepCopy()
        {
            return new EdgeDataDB
            {
                Uuid = Uuid,
                From = From,
                To = To
            };
        }
    }
}
