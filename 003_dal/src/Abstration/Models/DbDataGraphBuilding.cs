/*
 * Stores a graph-based building placed in space with its edge relations, per-node and per-edge
 * settings, graph, building and solver settings, and two generated outlines, Circulation and
 * Allocation, each a polygon with holes. Both classes deep-copy themselves member by member
 * through each member's own DeepCopy.
 */
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class GraphBuildingDB : IDeepCopy<GraphBuildingDB>
    {
        public string Uuid { get; set; }
        public Point3DDB Position { get; set; }
        public Rotation3DDB Rotation { get; set; }

        public string BuildingUUID { get; set; }
        public string GraphSourceUUID { get; set; }

        public Dictionary<string, EdgeRelationData> EdgeRelations { get; set; }

        public Dictionary<string, GBNodeSettingsData> NodeSettings { get; set; }
        public Dictionary<string, GBEdgeSettingsData> EdgeSettings { get; set; }
        public GBSettingsData GraphSettings { get; set; }
        public GBBuildingSettingsData BuildingSettings { get; set; }
        public GBPuzzleSolverSettingsData PuzzleSolverSettings { get; set; }

        public GeneratedUnitData Circulation { get; set; }
        public GeneratedUnitData Allocation { get; set; }

        public GraphBuildingDB DeepCopy()
        {
            // Null dictionaries become empty ones in the copy while other null members stay null,
            // so a copy never has null dictionaries; each dictionary value is copied by calling
            // DeepCopy on it directly, so values must be non-null.
            return new GraphBuildingDB
            {
                Uuid = this.Uuid,
                Position = this.Position?.DeepCopy(),
                Rotation = this.Rotation?.DeepCopy(),
                BuildingUUID = this.BuildingUUID,
                GraphSourceUUID = this.GraphSourceUUID,

                EdgeRelations = this.EdgeRelations?.ToDictionary(o => o.Key, o => o.Value.DeepCopy()) ?? new Dictionary<string, EdgeRelationData>(),
                NodeSettings = this.NodeSettings?.ToDictionary(o => o.Key, o => o.Value.DeepCopy()) ?? new Dictionary<string, GBNodeSettingsData>(),
                EdgeSettings = this.EdgeSettings?.ToDictionary(o => o.Key, o => o.Value.DeepCopy()) ?? new Dictionary<string, GBEdgeSettingsData>(),
                GraphSettings = this.GraphSettings?.DeepCopy(),
                BuildingSettings = this.BuildingSettings?.DeepCopy(),
                PuzzleSolverSettings = this.PuzzleSolverSettings?.DeepCopy(),

                Circulation = this.Circulation?.DeepCopy(),
                Allocation = this.Allocation?.DeepCopy()
            };
        }
    }

    /// <summary>
    /// An outline given by an outer point list and a list of hole rings.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class GeneratedUnitData : IDeepCopy<GeneratedUnitData>
    {
        public string Uuid { get; set; }
        public List<Point2DDB> Points { get; set; }
        public List<List<Point2DDB>> Holes { get; set; }

        public GeneratedUnitData DeepCopy()
        {
            // Null Points or Holes stay null; each hole ring inside Holes must be non-null, since
            // Select is called on it directly.
            return new GeneratedUnitData
            {
                Uuid = this.Uuid,
                Points = this.Points?.Select(l => l.DeepCopy()).ToList(),
                Holes = this.Holes?.Select(l => l.Select(ll => ll.DeepCopy()).ToList()).ToList()
            };
        }
    }
}
