/*
 * Adds location, function, roof flag and layout Guid to a unit wall taken from UnitWallDef3Revit,
 * and defines a WallGeometry with a path, heights, face vector, assembly, holes, openings and
 * binding. Both types copy themselves deeply, and nested objects are copied through their own
 * DeepCopy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Architecture;
using Models.Architecture.Common;

namespace Models.Externals.Revit
{
    /// <summary>
    /// A unit wall placed in a massing: its block and level, its function and the layout it comes from.
    /// </summary>
    public sealed class WallDefinitionV2 : UnitWallDef3Revit, IItemId
    {
        public DefinitionLocation Location { get; set; }

        public string Function { get; set; }

        public bool IsRoof { get; set; }

        public Guid LayoutId { get; set; }

        /// <summary>
        /// Declared with new, this hides the base DeepCopy instead of overriding it, so a call
        /// through a UnitWallDef3Revit reference runs the base method and not this one.
        /// </summary>
        public new WallDefinitionV2 DeepCopy()
        {
            // Geom is copied list by list, so each inner float list is new. A null Geom or
            // Openings becomes an empty list rather than null, unlike Orientation, Assembly and
            // Location, which stay null when unset.
            return new WallDefinitionV2
            {
                Id = Id,
                Category = Category,
                ElementId = ElementId,
                BaseOffset = BaseOffset,
                UserHeight = UserHeight,
                Type = Type,
                IsInsideGroup = IsInsideGroup,
                IsRoomBounding = IsRoomBounding,
                NonRoomBounding = NonRoomBounding,
                Geom = Geom?.Select(o => o.ToList()).ToList() ?? new List<List<float>>(),
                Openings = Openings?.Select(o => o.DeepCopy()).ToList() ?? new List<UnitOpeningDefRevit>(),
                AssetIdentity = AssetIdentity,
                IsGenerate = IsGenerate,
                IsWetWall = IsWetWall,
                Orientation = Orientation?.DeepCopy(),
                ModelMark = ModelMark,
                Assembly = Assembly?.DeepCopy(),
                Elevation = Elevation,
                Location = Location?.DeepCopy(),
                Function = Function,
                IsRoof = IsRoof,
                LayoutId = LayoutId
            };
        }
    }

    public sealed class WallGeometry : IDeepCopy<WallGeometry>
    {
        public Segment Path { get; set; }

        public double StartHeight { get; set; }

        public double EndHeight { get; set; }

        public Position FaceVector { get; set; }

        public ArchitectureAssembly Assembly { get; set; }

        public List<PolygonDefinition> Holes { get; set; }

        public List<OpeningDefinition> Openings { get; set; }

        public WallBinding Binding { get; set; }

        public double? BaseOffset { get; set; }

        public double? UserHeight { get; set; }

        public long? ElementId { get; set; }

        public bool IsGenerate { get; set; }

        public bool IsRoomBounding { get; set; }

        public WallGeometry DeepCopy()
        {
            // Holes is copied with ToList, so the list is new but its PolygonDefinition entries
            // are shared with the source. Path, FaceVector, Assembly and each opening are copied
            // deeply, and a null Openings list stays null.
            return new WallGeometry
            {
                Path = Path?.DeepCopy(),
                StartHeight = StartHeight,
                EndHeight = EndHeight,
                FaceVector = FaceVector?.DeepCopy(),
                Assembly = Assembly?.DeepCopy(),
                Holes = Holes?.ToList(),
                Openings = Openings?.Select(o => o.DeepCopy()).ToList(),
                Binding = Binding,
                BaseOffset = BaseOffset,
                UserHeight = UserHeight,
                ElementId = ElementId,
                IsGenerate = IsGenerate,
                IsRoomBounding = IsRoomBounding
            };
        }
    }
}
