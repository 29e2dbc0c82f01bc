/*
 * Data models for objects, unit walls, rooms, openings and geometry data, stored through the
 * MongoDB driver and exchanged as JSON through Newtonsoft. Every class is marked
 * BsonIgnoreExtraElements, and every class except UnitOpeningBaseDef implements IDeepCopy. Each
 * DeepCopy builds a new instance with new nested objects and new lists, so editing a copy leaves
 * the original alone. A null member stays null in the copy. JsonProperty names only affect JSON,
 * because the MongoDB driver does not read Newtonsoft attributes and stores each property under
 * its own name.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// A placed object's identity, orientation vectors, contour points, parameter list, host and
    /// reference links, transform and a stored hash. BsonIgnoreExtraElements lets a stored document
    /// hold fields not declared here without failing deserialization.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class GenericObjectDef : IDeepCopy<GenericObjectDef>
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string FamilyName { get; set; }
        public string Type { get; set; }
        public long ElementId { get; set; }
        public string UniqueId { get; set; }
        public int StructuralType { get; set; }
        public Point3DDB Origin { get; set; }
        public Point3DDB AxisX { get; set; }
        public Point3DDB AxisZ { get; set; }
        public Point3DDB Flip { get; set; }

        public List<Point3DDB> Contour { get; set; }
        public bool FacingFlipped { get; set; }
        public Point3DDB FacingOrientation { get; set; }
        public bool HandFlipped { get; set; }
        public Point3DDB HandOrientation { get; set; }
        public bool Mirrored { get; set; }

        public List<SpeckleParameterDef> Properties { get; set; }

        public long ObjectId { get; set; }
        /// <summary>
        /// Nullable, so a document can hold true, false or no value; all three states pass through
        /// DeepCopy unchanged.
        /// </summary>
        public bool? IsWorkPlaneFlipped { get; set; }
        public RefPlaneDef HostFace { get; set; }
        /// <summary>
        /// Null and 0 are different values here, and DeepCopy keeps that difference.
        /// </summary>
        public long? RefObject { get; set; }
        public long? HostObject { get; set; }
        public SymedorTransformDef Transform { get; set; }
        /// <summary>
        /// A stored string copied verbatim; DeepCopy does not recompute it, so a copy edited
        /// afterwards keeps the old value.
        /// </summary>
        public string HashCode { get; set; }

        /// <summary>
        /// Value fields and strings are assigned directly. Each nested point, plane and transform
        /// is copied through its own DeepCopy. Contour and Properties become new lists of copied
        /// elements, so a null element inside either list throws.
        /// </summary>
        public GenericObjectDef DeepCopy()
        {
            var copy = new GenericObjectDef
            {
                Id = Id,
                Name = Name,
                FamilyName = FamilyName,
                Type = Type,
                ElementId = ElementId,
                UniqueId = UniqueId,
                StructuralType = StructuralType,

                Origin = Origin?.DeepCopy(),
                AxisX = AxisX?.DeepCopy(),
                AxisZ = AxisZ?.DeepCopy(),
                Flip = Flip?.DeepCopy(),
                FacingFlipped = FacingFlipped,
                HandFlipped = HandFlipped,
                Mirrored = Mirrored,

                Contour = Contour?.Select(o => o.DeepCopy()).ToList(),
                FacingOrientation = FacingOrientation?.DeepCopy(),
                HandOrientation = HandOrientation?.DeepCopy(),

                Properties = Properties?.Select(o => o.DeepCopy()).ToList(),

                ObjectId = ObjectId,
                IsWorkPlaneFlipped = IsWorkPlaneFlipped,
                HostFace = HostFace?.DeepCopy(),
                RefObject = RefObject,
                HostObject = HostObject,
                Transform = Transform?.DeepCopy(),
                HashCode = HashCode
            };

            return copy;
        }
    }

    /// <summary>
    /// A coordinate frame given by three axis vectors and an origin, plus a reflection flag and a
    /// scale. DeepCopy copies each vector separately.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class SymedorTransformDef : IDeepCopy<SymedorTransformDef>
    {
        public Point3DDB AxisX { get; set; }
        public Point3DDB AxisY { get; set; }
        public Point3DDB AxisZ { get; set; }
        public Point3DDB Origin { get; set; }
        public bool HasReflection { get; set; }
        /// <summary>
        /// A plain double: a document that has no Scale element leaves it at the default 0.
        /// </summary>
        public double Scale { get; set; }

        public SymedorTransformDef DeepCopy()
        {
            return new SymedorTransformDef
            {
                AxisX = AxisX?.DeepCopy(),
                AxisY = AxisY?.DeepCopy(),
                AxisZ = AxisZ?.DeepCopy(),
                Origin = Origin?.DeepCopy(),
                HasReflection = HasReflection,
                Scale = Scale
            };
        }
    }

    /// <summary>
    /// A plane stored as an origin, a normal and two in-plane vectors. Nothing here checks that the
    /// vectors are perpendicular or of unit length.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class RefPlaneDef : IDeepCopy<RefPlaneDef>
    {
        public Point3DDB Origin { get; set; }
        public Point3DDB Normal { get; set; }
        public Point3DDB XVec { get; set; }
        public Point3DDB YVec { get; set; }

        public RefPlaneDef DeepCopy()
        {
            return new RefPlaneDef
            {
                Origin = Origin?.DeepCopy(),
                Normal = Normal?.DeepCopy(),
                XVec = XVec?.DeepCopy(),
                YVec = YVec?.DeepCopy()
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class SpeckleParameterDef : IDeepCopy<SpeckleParameterDef>
    {
        public bool IsShared { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsTypeParameter { get; set; }
        public string Name { get; set; }
        public string Key { get; set; }
        public string Units { get; set; }
        /// <summary>
        /// Typed as object, so DeepCopy assigns the same reference. A mutable value is shared by
        /// original and copy, while strings and boxed numbers act as independent because they
        /// cannot change.
        /// </summary>
        public object Value { get; set; }

        public SpeckleParameterDef DeepCopy()
        {
            return new SpeckleParameterDef
            {
                IsShared = IsShared,
                IsReadOnly = IsReadOnly,
                IsTypeParameter = IsTypeParameter,
                Name = Name,
                Key = Key,
                Units = Units,
                Value = Value
            };
        }
    }

    /// <summary>
    /// A container for the walls, rooms and openings of one body, plus a three-level float table.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class UnitBody : IDeepCopy<UnitBody>
    {
        /// <summary>
        /// The list is typed UnitWallDef, so DeepCopy calls UnitWallDef.DeepCopy. UnitWallDef2
        /// hides that method instead of overriding it, so a UnitWallDef2 in this list is copied as
        /// a plain UnitWallDef and loses its extra fields.
        /// </summary>
        public List<UnitWallDef> Walls { get; set; }
        public List<UnitRoomDef> Rooms { get; set; }
        public List<UnitOpeningDef> Openings { get; set; }
        /// <summary>
        /// DeepCopy rebuilds all three list levels. The floats are values, so the copy is fully
        /// independent, but a null list at the second or third level throws.
        /// </summary>
        public List<List<List<float>>> Dependency { get; set; }

        public UnitBody DeepCopy()
        {
            return new UnitBody
            {
                Walls = Walls?.Select(o => o.DeepCopy()).ToList(),
                Rooms = Rooms?.Select(o => o.DeepCopy()).ToList(),
                Openings = Openings?.Select(o => o.DeepCopy()).ToList(),
                Dependency = Dependency?.Select(o => o.Select(oo => oo.ToList()).ToList()).ToList(),
            };
        }
    }

    /// <summary>
    /// The JSON names are snake case for exchange, while BSON uses the C# property names.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class ManifoldUnitBody : IDeepCopy<ManifoldUnitBody>
    {
        /// <summary>
        /// Each row is rebuilt as a new list of doubles, so [[0,0],[5,0]] becomes two new rows with
        /// the same numbers. A null row throws.
        /// </summary>
        public List<List<double>> Contour { get; set; }
        [JsonProperty(PropertyName = "external_wall_ind")] public List<int> ExternalWallInd { get; set; }

        [JsonProperty(PropertyName = "common_wall_ind")]
        public List<int> CommonWallInd { get; set; }

        [JsonProperty(PropertyName = "circulation_wall_ind")]
        public List<int> CirculationWallInd { get; set; }

        [JsonProperty(PropertyName = "external_angle_yes")]
        public bool IsExternalAngle { get; set; }

        [JsonProperty(PropertyName = "internal_angle_yes")]
        public bool IsInternalAngle { get; set; }

        [JsonProperty(PropertyName = "linear_yes")]
        public bool IsLinear { get; set; }

        [JsonProperty(PropertyName = "end_yes")]
        public bool IsEnd { get; set; }

        [JsonProperty(PropertyName = "wet_wall_ind")]
        public List<int> WetWallInd { get; set; }

        /// <summary>
        /// Select(o =&gt; o).ToList() creates new lists that hold the same ints. Since ints are
        /// values, no storage is shared with the original.
        /// </summary>
        public ManifoldUnitBody DeepCopy()
        {
            var copy = new ManifoldUnitBody
            {
                Contour = Contour?.Select(o => o.Select(oo => oo).ToList()).ToList(),
                ExternalWallInd = ExternalWallInd?.Select(o => o).ToList(),
                CommonWallInd = CommonWallInd?.Select(o => o).ToList(),
                CirculationWallInd = CirculationWallInd?.Select(o => o).ToList(),
                IsInternalAngle = IsInternalAngle,
                IsExternalAngle = IsExternalAngle,
                IsLinear = IsLinear,
                IsEnd = IsEnd,
                WetWallInd = WetWallInd?.Select(o => o).ToList()
            };
            return copy;
        }
    }

    /// <summary>
    /// Fields shared by both opening classes. This class has no DeepCopy, so each subclass copies
    /// these fields by hand; a field added here has to be added to both DeepCopy methods or copies
    /// will drop it.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class UnitOpeningBaseDef
    {
        [JsonProperty(PropertyName = "cent_relat_pos")]
        public float CentRelatPos { get; set; }

        public float Width { get; set; }
        public float Height { get; set; }
        public float Offset { get; set; }
        public string Dir { get; set; }
        public string Type { get; set; }

        [JsonProperty(PropertyName = "asset_identity")]
        public string AssetIdentity { get; set; }

        /// <summary>
        /// Nullable, so null and 0 stay distinct through copies.
        /// </summary>
        public long? ElementId { get; set; }
    }

    /// <summary>
    /// An opening tied to a wall by WallId, which defaults to 0 when the value is absent.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class UnitOpeningDef : UnitOpeningBaseDef, IDeepCopy<UnitOpeningDef>
    {
        [JsonProperty(PropertyName = "wall_id")]
        public int WallId { get; set; }

        public UnitOpeningDef DeepCopy()
        {
            return new UnitOpeningDef
            {
                CentRelatPos = CentRelatPos,
                Width = Width,
                Height = Height,
                Offset = Offset,
                Dir = Dir,
                Type = Type,
                WallId = WallId,
                AssetIdentity = AssetIdentity,
                ElementId = ElementId
            };
        }
    }

    /// <summary>
    /// An opening that carries its own Id instead of a wall reference. UnitWallDef2 holds these in
    /// its Openings list.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class UnitOpeningDef2 : UnitOpeningBaseDef, IDeepCopy<UnitOpeningDef2>
    {
        public int Id { get; set; }

        public UnitOpeningDef2 DeepCopy()
        {
            return new UnitOpeningDef2
            {
                CentRelatPos = CentRelatPos,
                Width = Width,
                Height = Height,
                Offset = Offset,
                Dir = Dir,
                Type = Type,
                Id = Id,
                AssetIdentity = AssetIdentity,
                ElementId = ElementId
            };
        }
    }

    /// <summary>
    /// A wall with a geometry list, a type string and identifiers. Four constants give the known
    /// type strings.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class UnitWallDef : IDeepCopy<UnitWallDef>
    {
        public static readonly string ExtEdgeType = "externalEdge";
        public static readonly string UnitEdgeType = "unitEdge";
        public static readonly string IntEdgeType = "internalEdge";
        /// <summary>
        /// No predicate matches this value. A wall whose Type is unknown, null or any unlisted
        /// string returns false from all three Is methods.
        /// </summary>
        public static readonly string UnknownType = "unknown";

        /// <summary>
        /// DeepCopy rebuilds each inner list with ToList, so a null inner list throws.
        /// </summary>
        public List<List<float>> Geom { get; set; }
        public string Type { get; set; }

        [JsonProperty(PropertyName = "asset_identity")]
        public string AssetIdentity { get; set; }

        public int Id { get; set; }
        public bool IsInsideGroup { get; set; }
        public long? ElementId { get; set; }

        [JsonProperty(PropertyName = "parent_id")]
        public int ParentId { get; set; }

        /// <summary>
        /// Not virtual, so the method that runs depends on the reference type the caller holds, not
        /// on the runtime type of the object.
        /// </summary>
        public UnitWallDef DeepCopy()
        {
            var copy = new UnitWallDef
            {
                Geom = Geom?.Select(o => o.ToList()).ToList(),
                Type = Type,
                AssetIdentity = AssetIdentity,
                Id = Id,
                IsInsideGroup = IsInsideGroup,
                ElementId = ElementId,
                ParentId = ParentId
            };

            return copy;
        }

        /// <summary>
        /// Case-insensitive with invariant culture, so "EXTERNALEDGE" matches. A null Type returns
        /// false rather than throwing, because the constant is the receiver.
        /// </summary>
        public bool IsExtEdge() => ExtEdgeType.Equals(Type, StringComparison.InvariantCultureIgnoreCase);

        public bool IsIntEdge() => IntEdgeType.Equals(Type, StringComparison.InvariantCultureIgnoreCase);

        public bool IsUnitEdge() => UnitEdgeType.Equals(Type, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Adds category, room-bounding flags, openings, height data and orientation to a wall.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class UnitWallDef2 : UnitWallDef, IDeepCopy<UnitWallDef2>
    {
        public long Category { get; set; }
        /// <summary>
        /// IsRoomBounding and NonRoomBounding are stored separately, and nothing in this class ties
        /// one to the other.
        /// </summary>
        public bool IsRoomBounding { get; set; }
        public bool NonRoomBounding { get; set; }

        /// <summary>
        /// New instances start with an empty list. If the list is explicitly set to null, DeepCopy
        /// keeps it null.
        /// </summary>
        public List<UnitOpeningDef2> Openings { get; set; } = new List<UnitOpeningDef2>();

        public double? BaseOffset { get; set; }
        public double? UserHeight { get; set; }
        public bool IsWetWall { get; set; }

        public Point3DDB Orientation { get; set; }

        /// <summary>
        /// This method hides the base DeepCopy, so a full copy needs a UnitWallDef2-typed
        /// reference. It repeats every base field by hand, so a field added to UnitWallDef must
        /// also be added here.
        /// </summary>
        public new UnitWallDef2 DeepCopy()
        {
            var copy = new UnitWallDef2
            {
                Id = Id,
                Geom = Geom?.Select(o => o.ToList()).ToList(),
                Type = Type,
                AssetIdentity = AssetIdentity,
                IsInsideGroup = IsInsideGroup,
                ElementId = ElementId,
                ParentId = ParentId,
                Category = Category,
                IsRoomBounding = IsRoomBounding,
                NonRoomBounding = NonRoomBounding,
                Openings = Openings?.Select(o => o.DeepCopy()).ToList(),
                BaseOffset = BaseOffset,
                UserHeight = UserHeight,
                IsWetWall = IsWetWall,
                Orientation = Orientation?.DeepCopy()
            };
            return copy;
        }
    }

    /// <summary>
    /// A room with an int Walls list, nested size constraints and flags.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class UnitRoomDef : IDeepCopy<UnitRoomDef>
    {
        public List<int> Walls { get; set; }
        public int Id { get; set; }
        public string Label { get; set; }

        [JsonProperty(PropertyName = "is_angle")]
        public bool IsAngle { get; set; }

        public UnitRoomConstraints Constraints { get; set; }
        public bool IsOutsideContour { get; set; }
        public long? ElementId { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// Walls is copied into a new list, and Constraints through its own DeepCopy.
        /// </summary>
        public UnitRoomDef DeepCopy()
        {
            return new UnitRoomDef
            {
                Walls = Walls?.ToList(),
                Id = Id,
                Label = Label,
                Constraints = Constraints?.DeepCopy(),
                IsAngle = IsAngle,
                IsOutsideContour = IsOutsideContour,
                ElementId = ElementId,
                Type = Type
            };
        }
    }

    /// <summary>
    /// UniqueId defaults to an empty string and Boundaries to an empty list, so a freshly built
    /// room has neither set to null.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class UnitRoomDef2 : IDeepCopy<UnitRoomDef2>
    {
        public string UniqueId { get; set; } = string.Empty;
        public int Id { get; set; }
        public string Label { get; set; }

        [JsonProperty(PropertyName = "is_angle")]
        public bool IsAngle { get; set; }

        public bool IsOutsideContour { get; set; }
        public long? ElementId { get; set; }

        public Point2DDB RoomPoint { get; set; }
        public List<Point2DDB> Contour { get; set; }
        public List<long> Boundaries { get; set; } = new List<long>();

        /// <summary>
        /// RoomPoint and each Contour point are copied through their own DeepCopy, so a null point
        /// inside Contour throws.
        /// </summary>
        public UnitRoomDef2 DeepCopy()
        {
            var copy = new UnitRoomDef2
            {
                Id = Id,
                Label = Label,
                IsAngle = IsAngle,
                IsOutsideContour = IsOutsideContour,
                ElementId = ElementId,
                RoomPoint = RoomPoint?.DeepCopy(),
                Contour = Contour?.Select(o => o.DeepCopy()).ToList(),
                Boundaries = Boundaries?.ToList(),
                UniqueId = UniqueId
            };
            return copy;
        }
    }

    /// <summary>
    /// Three float lists, each copied with ToList. A null list stays null, and the floats are
    /// values, so nothing is shared.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class UnitRoomConstraints : IDeepCopy<UnitRoomConstraints>
    {
        [JsonProperty(PropertyName = "size_x")]
        public List<float> SizeX { get; set; }

        [JsonProperty(PropertyName = "size_y")]
        public List<float> SizeY { get; set; }

        public List<float> Ratio { get; set; }

        public UnitRoomConstraints DeepCopy()
        {
            return new UnitRoomConstraints
            {
                SizeX = SizeX?.ToList(),
                SizeY = SizeY?.ToList(),
                Ratio = Ratio?.ToList()
            };
        }
    }

    [BsonIgnoreExtraElements]
    public class MorphingDataBody : IDeepCopy<MorphingDataBody>
    {
        /// <summary>
        /// Copied through its own DeepCopy.
        /// </summary>
        [JsonProperty(PropertyName = "AM")] public AM Am { get; set; }

        [JsonProperty(PropertyName = "main_gind_to_lind")]
        public Dictionary<string, List<object>> MainGindToLind { get; set; }

        [JsonProperty(PropertyName = "add_gind_to_lind")]
        public Dictionary<string, List<object>> AddGindToLind { get; set; }

        [JsonProperty(PropertyName = "am_room2revit_room")]
        public Dictionary<string, int> AmRoomToRevitRoom { get; set; }

        /// <summary>
        /// ToDictionary builds new dictionaries with the same string keys. List values become new
        /// lists, but the objects inside them are shared with the original. A null list value
        /// throws ArgumentNullException from ToList. Int values are copied directly.
        /// </summary>
        public MorphingDataBody DeepCopy()
        {
            var copy = new MorphingDataBody
            {
                Am = Am?.DeepCopy(),
                MainGindToLind = MainGindToLind?.ToDictionary(o => o.Key, o => o.Value.ToList()),
                AddGindToLind = AddGindToLind?.ToDictionary(o => o.Key, o => o.Value.ToList()),
                AmRoomToRevitRoom = AmRoomToRevitRoom?.ToDictionary(o => o.Key, o => o.Value)
            };

            return copy;
        }
    }
}
