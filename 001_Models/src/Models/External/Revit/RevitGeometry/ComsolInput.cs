/*
 * JSON exchange model for structural analysis. Nodes, materials, forces, load cases, beams, slabs,
 * walls, fixations, connections, cross-sections and openings are each mapped to snake_case keys
 * through JsonProperty. Elements hold point references as plain ints and reference materials,
 * cross-sections and forces by integer ID. Nested enums carry StringEnumConverter, so they
 * serialize as their names, for example "BOX" rather than 0. Expression, OutputModel and
 * ComsolOutput have no attributes and therefore use their member names as keys.
 */
using Models.Architecture.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace Models.Externals.Comsol {
    public sealed class ComsolInput {
        /// <summary>
        /// These are public fields rather than properties; Json.NET serializes both, and the
        /// attribute sets the key.
        /// </summary>
        [JsonProperty(PropertyName = "nodes")] public List<NodeModel> Nodes;
        [JsonProperty(PropertyName = "materials")] public List<MaterialModel> Materials;
        [JsonProperty(PropertyName = "forces")] public List<ForceModel> Forces;
        /// <summary>
        /// The key is the singular "loadcase" even though it holds a list, and the JSON must use
        /// that exact spelling.
        /// </summary>
        [JsonProperty(PropertyName = "loadcase")] public List<LoadCaseModel> LoadCase;

        [JsonProperty(PropertyName = "beams")] public List<BeamModel> Beams;
        [JsonProperty(PropertyName = "slabs")] public List<SlabModel> Slabs;
        [JsonProperty(PropertyName = "walls")] public List<WallModel> Walls;

        [JsonProperty(PropertyName = "fixations")] public List<FixationModel> Fixations;
        [JsonProperty(PropertyName = "point_connections")] public List<PointConnectionModel> PointConnections;
        /// <summary>
        /// The member is named BeamConnections, but the wire key is "edge_connections"; only the
        /// attribute controls the JSON name.
        /// </summary>
        [JsonProperty(PropertyName = "edge_connections")] public List<BeamConnectionModel> BeamConnections;

        [JsonProperty(PropertyName = "cross_section")] public List<CrossSectionModel> CrossSection;
        [JsonProperty(PropertyName = "openings")] public List<OpeningModel> Openings;
    }

    /// <summary>
    /// Used both as a point and as a three-component vector: Force, OffsetVector and VectorBeam all
    /// reuse this type.
    /// </summary>
    public sealed class NodeModel {
        [JsonProperty(PropertyName = "x")] public double X;
        [JsonProperty(PropertyName = "y")] public double Y;
        [JsonProperty(PropertyName = "z")] public double Z;
    }

    public sealed class MaterialModel {
        [JsonProperty(PropertyName = "id")] public int ID;
        [JsonProperty(PropertyName = "young")] public double Young;
        [JsonProperty(PropertyName = "poisson")] public double Poisson;
        [JsonProperty(PropertyName = "density")] public double Density;
    }

    public sealed class ForceModel {
        [JsonProperty(PropertyName = "id")] public int ID;
        [JsonProperty(PropertyName = "type")] public ForceType ForceType;
        [JsonProperty(PropertyName = "force")] public NodeModel Force;
        /// <summary>
        /// Targets are wrapped in Identity, so each entry serializes as {"id": n} rather than a
        /// bare number, unlike Points.
        /// </summary>
        [JsonProperty(PropertyName = "walls")] public List<Identity> WallsIDs;
        [JsonProperty(PropertyName = "slabs")] public List<Identity> SlabsIDs;
        [JsonProperty(PropertyName = "beams")] public List<Identity> BeamsIDs;
        [JsonProperty(PropertyName = "points")] public List<int> Points;
    }

    public sealed class LoadGroup {
        /// <summary>
        /// A single force ID is stored under key "id" despite the plural member name, paired with
        /// its weight.
        /// </summary>
        [JsonProperty(PropertyName = "id")] public int ForceIDs;
        [JsonProperty(PropertyName = "weight")] public double Weight;
    }

    public sealed class LoadCaseModel {
        [JsonProperty(PropertyName = "id")] public int ID;
        [JsonProperty(PropertyName = "force")] public List<LoadGroup> Forces;
        /// <summary>
        /// Serialized as the JSON boolean "plot".
        /// </summary>
        [JsonProperty(PropertyName = "plot")] public bool PlotFlag;
    }

    public sealed class BeamModel {
        [JsonProperty(PropertyName = "id")] public int ID;
        [JsonProperty(PropertyName = "material_id")] public int MaterialID;
        [JsonProperty(PropertyName = "cross_section_id")] public int CrossSectionID;
        /// <summary>
        /// Start and end are plain int point references, not embedded NodeModel objects.
        /// </summary>
        [JsonProperty(PropertyName = "start_point")] public int StartPointIndex;
        [JsonProperty(PropertyName = "end_point")] public int EndPointIndex;
    }

    public sealed class SlabModel {
        [JsonProperty(PropertyName = "id")] public int ID;
        [JsonProperty(PropertyName = "material_id")] public int MaterialID;
        [JsonProperty(PropertyName = "thickness")] public double Thickness;
        [JsonProperty(PropertyName = "points")] public List<int> Points;
        /// <summary>
        /// Openings are referenced through Identity wrappers of the form {"id": n}.
        /// </summary>
        [JsonProperty(PropertyName = "openings")] public List<Identity> Openings;
    }

    public sealed class WallModel {
        [JsonProperty(PropertyName = "id")] public int ID;
        [JsonProperty(PropertyName = "material_id")] public int MaterialID;
        [JsonProperty(PropertyName = "thickness")] public double Thickness;
        [JsonProperty(PropertyName = "points")] public List<int> Points;
    }

    public sealed class OpeningModel {
        [JsonProperty(PropertyName = "id")] public int ID;
        [JsonProperty(PropertyName = "points")] public List<int> Points;
    }

    /// <summary>
    /// Box bounds for a fixation selector, read together with FixationModel, whose only selector
    /// type is BOX.
    /// </summary>
    public sealed class FixationBoxSelectorData {
        [JsonProperty(PropertyName = "xmin")] public double XMin;
        [JsonProperty(PropertyName = "xmax")] public double XMax;
        [JsonProperty(PropertyName = "ymin")] public double YMin;
        [JsonProperty(PropertyName = "ymax")] public double YMax;
        [JsonProperty(PropertyName = "zmin")] public double ZMin;
        [JsonProperty(PropertyName = "zmax")] public double ZMax;
    }

    public sealed class FixationModel {
        /// <summary>
        /// With StringEnumConverter, Type is written as "BOX" and Target as "POINT" or "EDGE".
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum SelectorTypeEnum {
            BOX
        }
        [JsonConverter(typeof(StringEnumConverter))]
        public enum SelectorTargetEnum {
            POINT, EDGE
        }
        [JsonProperty(PropertyName = "selector")] public SelectorTypeEnum Type;
        [JsonProperty(PropertyName = "target")] public SelectorTargetEnum Target;
        [JsonProperty(PropertyName = "selector_data")] public FixationBoxSelectorData Data;
    }

    /// <summary>
    /// Each enum has a single value, so a connection can only search from a SLAB source to BEAMS
    /// targets.
    /// </summary>
    public sealed class PointConnectionModel {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum SearchSourceType {
            SLAB
        }
        [JsonConverter(typeof(StringEnumConverter))]
        public enum SearchTargetType {
            BEAMS
        }
        public sealed class PointConnectionSearchSource {
            [JsonProperty(PropertyName = "id")] public int ID;
            [JsonProperty(PropertyName = "type")] public SearchSourceType Type;
        }
        public sealed class SearchTarget {
            [JsonProperty(PropertyName = "type")] public SearchTargetType Type;
        }
        /// <summary>
        /// Search points are given as {"id": n} wrappers, and SearchTolerance travels alongside
        /// them.
        /// </summary>
        [JsonProperty(PropertyName = "search_point")] public List<Identity> SearchPointID;
        [JsonProperty(PropertyName = "search_tolerance")] public double SearchTolerance;
        [JsonProperty(PropertyName = "source")] public PointConnectionSearchSource Source;
        [JsonProperty(PropertyName = "target")] public SearchTarget Target;
    }

    public sealed class Identity {
        [JsonProperty(PropertyName = "id")] public int Id;
    }

    public sealed class BeamConnectionModel {
        [JsonProperty(PropertyName = "id")] public int ID;
        [JsonProperty(PropertyName = "offset_vector")] public NodeModel OffsetVector;
        [JsonProperty(PropertyName = "beams")] public List<Identity> BeamsIDs;
    }

    public sealed class CrossSectionModel {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum CrossSectionType {
            /// <summary>
            /// RECTANGULAR is the only section type, with its two dimensions in hy_rect and
            /// hz_rect.
            /// </summary>
            RECTANGULAR
        }
        [JsonProperty(PropertyName = "id")] public int ID;
        [JsonProperty(PropertyName = "section_type")] public CrossSectionType SectionType;
        [JsonProperty(PropertyName = "hy_rect")] public double hy_rect;
        [JsonProperty(PropertyName = "hz_rect")] public double hz_rect;
        [JsonProperty(PropertyName = "vector_beam")] public NodeModel VectorBeam;
    }

    /// <summary>
    /// Without JsonProperty attributes, keys match the member names exactly, for example
    /// "LoadCaseID". Values are floats, unlike the double-based input types.
    /// </summary>
    public sealed class Expression {
        public int LoadCaseID;
        public string ExpressionName;
        public List<float> ExpressionData;
    }

    public sealed class OutputModel {
        public string ObjectType;
        /// <summary>
        /// A list of lists, so expressions are grouped per object type and then per inner group.
        /// </summary>
        public List<List<Expression>> Expression;
    }

    public sealed class ComsolOutput {
        public List<OutputModel> OutputData;
    }
}
