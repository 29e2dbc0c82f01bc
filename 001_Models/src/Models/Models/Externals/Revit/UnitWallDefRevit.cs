using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using Models.Architecture.Common;

namespace Models.Externals.Revit
{
    /// <summary>
    /// [
    ///  {
    ///    "type": "internalEdge",
    ///    "color": null,
    ///    "geom": [ // 4 points to define a rectangular
    ///      [
    ///        -28.147020816,
    ///        9.91731930229021 // from active storey origin to THE MIDDLE of the wall, in meters
    ///      ],
    ///      [
    ///        -17.9258003265,
    ///        9.91731930229021
    ///      ]
    ///    ],
    ///    "openings": []
    ///  }
    ///]
    /// </summary>
    public class UnitWallDefRevitBase : IDeepCopy<UnitWallDefRevitBase>
    {
        /// <summary>
        /// Type values are compared case-insensitively, so "ExternalEdge" also counts as external.
        /// </summary>
        public const string ExtWall = "externalEdge";
        public const string IntWall = "internalEdge";
        public const string UnitWall = "unitEdge";

        /// <summary>
        /// externalEdge | internalEdge | unitEdge (edge == edge of the wall, it is a split case to overcome bug from JSON => dict not allowed)
        /// </summary>
        public string Type { get; set; }
        public bool IsInsideGroup { get; set; }
        public bool IsRoomBounding { get; set; }
        public bool NonRoomBounding { get; set; }

        /// <summary>
        /// Points in local coordinates relative to bcs.Origin, | => list of 2 points
        /// real Z face N/A
        /// Regulations:
        /// 1st point -> External wall | 2nd -> internal wall | bcs.Origin is also external wall.
        /// </summary>
        public List<List<float>> Geom { get; set; }

        /// <summary>
        /// Identity of the Assembly or Customization (Asset, Material) or YaBake|YaLoad
        /// </summary>
        [JsonProperty(PropertyName = "asset_identity")]
        public string AssetIdentity { get; set; }

        public bool IsExtWall()
        {
            // Called on the constant, so a null Type returns false instead of throwing.
            return ExtWall.Equals(Type, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsExtWall(string unitType)
        {
            return ExtWall.Equals(unitType, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsUnitWall()
        {
            return UnitWall.Equals(Type, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsUnitWall(string unitType)
        {
            return UnitWall.Equals(unitType, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// External and unit walls are generated only when IsInsideGroup is true; every other type,
        /// null included, always is. With the client always sending false, those walls return
        /// false.
        /// </summary>
        public bool IsGenerateInGroup()
        {
            bool isExt =
                    ExtWall.Equals(Type, StringComparison.OrdinalIgnoreCase)
                    || UnitWall.Equals(Type, StringComparison.OrdinalIgnoreCase)
                ;
            // Attention! ! Inside Group Parameter is always false from Client side!
            bool isInside = this.IsInsideGroup;
            if (isExt)
            {
                return isInside;
            }

            return true;
        }

        public UnitWallDefRevitBase DeepCopy()
        {
            // Each point list is copied, so editing the copy's coordinates leaves the source
            // alone. A null Geom becomes an empty list.
            var copyOne = new UnitWallDefRevitBase
            {
                Type = Type,
                IsInsideGroup = IsInsideGroup,
                IsRoomBounding = IsRoomBounding,
                NonRoomBounding = NonRoomBounding,
                Geom = Geom?.Select(o => o.ToList()).ToList() ?? new List<List<float>>(),
                AssetIdentity = AssetIdentity
            };
            return copyOne;
        }
    }

    public sealed class UnitWallDefRevit : UnitWallDefRevitBase, IDeepCopy<UnitWallDefRevit>
    {
        public int Id { get; set; }

        /// <summary>
        /// This DeepCopy hides the base one rather than overriding it. A call through a
        /// UnitWallDefRevitBase reference returns a base copy without Id.
        /// </summary>
        public UnitWallDefRevit DeepCopy()
        {
            var copyOne = new UnitWallDefRevit()
            {
                Id = Id,
                Type = Type,
                IsInsideGroup = IsInsideGroup,
                IsRoomBounding = IsRoomBounding,
                NonRoomBounding = NonRoomBounding,
                Geom = Geom?.Select(o => o.ToList()).ToList() ?? new List<List<float>>(),
                AssetIdentity = AssetIdentity
            };
            return copyOne;
        }
    }

    /// <summary>
    /// One unique wall that is generated adaptively by the requested customization to a profile
    /// always external wall(s) provided first on geometry stack.
    /// </summary>
    public class UnitWallDef2Revit : UnitWallDefRevitBase, IDeepCopy<UnitWallDef2Revit>
    {
        /// <summary>
        /// Incremental ID by internal order
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Category identifier for mapping between revit and rhino
        /// https://help.autodesk.com/view/RVT/2015/ENU/?guid=GUID-80402133-B005-431D-BC8A-2FF68CB9508C#Help_QAExport_6314550F982E4DC0943202962300E1D1
        /// </summary>
        public long Category { get; set; }

        /// <summary>
        ///  ID of the object imported from Revit.
        /// </summary>
        public long? ElementId { get; set; }

        /// <summary>
        /// Relative to SIP_3,
        /// Transformation base.position vector
        /// </summary>
        public double? BaseOffset { get; set; }

        /// <summary>
        /// Height of the wall if it differs from default project walls settings
        /// </summary>
        public double? UserHeight { get; set; }

        /// <summary>
        /// Can be null after deserialization, while GenerateWallDef needs it non-null. DeepCopy
        /// turns null into an empty list.
        /// </summary>
        public List<UnitOpeningDefRevit> Openings { get; set; } // Optional

        /// <summary>
        /// Get 3D physical representation
        /// </summary>
        public bool IsGenerate { get; set; }

        public bool IsWetWall { get; set; }

        /// <summary>
        /// Point2d
        /// Unit - Width vector direction
        /// </summary>
        public Position Orientation { get; set; }

        /// <summary>
        /// Null Openings become an empty list, but a null Orientation stays null, and
        /// GenerateWallDef then fails on it.
        /// </summary>
        public UnitWallDef2Revit DeepCopy()
        {
            var copyOne = new UnitWallDef2Revit()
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
                Openings = Openings?.Select(o=>o.DeepCopy()).ToList() ?? new List<UnitOpeningDefRevit>(),
                AssetIdentity = AssetIdentity,
                IsGenerate = IsGenerate,
                IsWetWall = IsWetWall,
                Orientation = Orientation?.DeepCopy()
            };
            return copyOne;
        }
    }

    /// <summary>
    /// We step into one step deeper (Architectural Model)!
    /// Because two position vectors isn't enough to define wall (we need height and elevation).
    /// Therefore, we __convert__ List of coordinates into 3D wall geometry and also provide relations.
    /// We can't seems to keep everything at the same time, sadly =[, so we __separate__ wall modification and geometry generation per branch
    /// </summary>
    public class UnitWallDef3Revit : UnitWallDef2Revit, IDeepCopy<UnitWallDef3Revit>
    {
        /// <summary>
        /// Mark of the wall
        /// </summary>
        public string ModelMark { get; set; }

        public Architecture.ArchitectureAssembly Assembly { get; set; }

        /// <summary>
        /// Z
        /// </summary>
        public float Elevation { get; set; }

        public UnitWallDef3Revit DeepCopy()
        {
            // Assembly is deep-copied, so edits such as an identity rename do not reach the source
            // wall. It also hides, rather than overrides, the inherited DeepCopy.
            var copyOne = new UnitWallDef3Revit()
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
                Elevation = Elevation
            };
            return copyOne;
        }
    }
}
