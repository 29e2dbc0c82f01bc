/*
 * Data shapes for an IFC export: model info properties plus lists of walls, columns, beams, slabs
 * and joints. Each element inherits an Id and a property list from IfcObject and carries a
 * geometry for its kind. Linear members have start and end positions, a Y direction, a profile
 * section and a material. Slabs have a polygon, holes, an assembly and a slab type. Walls have a
 * path segment, a face vector, an assembly, a height, a binding, openings and holes.
 */
using System.Collections.Generic;
using Models.Architecture;
using Models.Architecture.Abstractions;
using Models.Architecture.Common;
using Models.SteelService;
using Newtonsoft.Json;

namespace Models.IfcExport
{
    public sealed class IfcExportModel
    {
        public IfcModelInfo Info { get; set; }
        public List<IfcWallDefinition> Walls { get; set; }

        public List<IfcLinearDefinition> Columns { get; set; }
        public List<IfcLinearDefinition> Beams { get; set; }
        public List<IfcSlabDefinition> Slabs { get; set; }
        /// <summary>
        /// Joints use the same definition type as Slabs.
        /// </summary>
        public List<IfcSlabDefinition> Joints { get; set; }
    }

    public sealed class IfcModelInfo
    {
        public List<IfcProperty> Properties { get; set; }
    }

    public sealed class IfcLinearDefinition : IfcObject
    {
        public IfcLinearGeometry Geometry { get; set; }
    }

    public sealed class IfcLinearGeometry: ILinearMemberDefinition
    {
        public Position StartPosition { get; set; }
        public Position EndPosition { get; set; }
        public Position YDirection { get; set; }
        public ProfileSection Section { get; set; }
        public string MaterialDescription { get; set; }

        /// <summary>
        /// Built as "Name/Standard" and left out of JSON. With a null Section it yields "/",
        /// because null strings concatenate as empty.
        /// </summary>
        [JsonIgnore]
        public string ProfileDescription => Section?.Name + "/" + Section?.Standard;
    }

    public abstract class IfcObject
    {
        public string Id { get; set; }
        public List<IfcProperty> Properties { get; set; }
    }

    public sealed class IfcProperty
    {
        public string Property { get; set; }
        public string Value { get; set; }
    }

    public sealed class IfcSlabDefinition : IfcObject
    {
        public IfcSlabGeometry Geometry { get; set; }
    }

    public sealed class IfcSlabGeometry
    {
        public PolygonDefinition Polygon { get; set; }
        public List<PolygonDefinition> Holes { get; set; }
        public ArchitectureAssembly Assembly { get; set; }
        public SlabTypeEnum SlabType { get; set; }
    }

    public sealed class IfcWallDefinition : IfcObject
    {
        public IfcWallGeometry Geometry { get; set; }
    }

    public sealed class IfcWallGeometry
    {
        public Segment Path { get; set; }
        public Position FaceVector { get; set; }
        public ArchitectureAssembly Assembly { get; set; }
        public double Height { get; set; }
        public MixuseBuilding.WallBinding Binding { get; set; }
        public List<MixuseBuilding.OpeningDefinition> Openings { get; set; }
        public List<PolygonDefinition> Holes { get; set; }
    }
}
