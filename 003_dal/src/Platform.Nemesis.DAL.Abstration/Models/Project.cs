/*
 * Persistence and view models for projects, report states, team-space settings and geometry
 * holders, mapped to MongoDB through BSON attributes and to JSON through Newtonsoft attributes.
 * Most types implement IDeepCopy by building a fresh instance whose lists and dictionaries are
 * rebuilt and whose nested models mostly go through their own DeepCopy. The DB classes for
 * projects and team spaces hold DateTime stamps, while their VM counterparts carry the same times
 * as long values and drop or add a few fields, so mapping between them must convert. A small GUID
 * helper gives the lowercase string id that the object base classes return from GetId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Rules;
using Newtonsoft.Json;
using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// Stored fields with no matching property are skipped on read instead of failing
    /// deserialization; ID below is the document key.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class ProjectDB : UserDataObject, IDeepCopy<ProjectDB>, Platform.Nemesis.DAL.Abstration.Models.ICreationAndUpdating
    {
        /// <summary>
        /// Starting value for Version; a project from CreateProject keeps the int default 0, which
        /// equals it.
        /// </summary>
        public const int InitVersion = 0;
        [BsonId]
        public string ID { get; set; }
        public string UserId { get; set; }
        public long? CompanyId { get; set; }
        public string FolderId { get; set; }
        public string Name { get; set; }
        public string Place { get; set; }
        public MapBoundary Boundary { get; set; }
        public List<Point2DDB> SiteContour { get; set; }
        public MapLocation Location { get; set; }
        public string MapDataID { get; set; }
        public List<string> Options { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime UpdatingTime { get; set; }
        /// <summary>
        /// JSON writes and reads Status as the enum member name rather than its number.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ProjectStatusType Status { get; set; }
        /// <summary>
        /// A json string where we can save the customizable properties per project. 
        /// </summary>
        public string Meta { get; set; }
        public MassingConstants Spaces { get; set; }
        public string LastUpdatedOptionId { get; set; }
        public string LastEditUserId { get; set; }
        public bool Favorite { get; set; }
        public int Version { get; set; }

        /// <summary>
        /// Collections and nested models are rebuilt so the copy shares no list with the source:
        /// SiteContour gets new Point2DDB instances, UserData a new dictionary, and Boundary,
        /// Location and Spaces go through their own DeepCopy. Options becomes a new list of the
        /// same strings, which suffices since strings are immutable. Null members stay null.
        /// </summary>
        public ProjectDB DeepCopy()
        {
            var project = new ProjectDB
            {
                ID = ID,
                UserId = UserId,
                CompanyId = CompanyId,
                Name = Name,
                Place = Place,
                Boundary = Boundary?.DeepCopy(),
                Location = Location?.DeepCopy(),
                SiteContour = SiteContour?.Select(o => o.DeepCopy()).ToList(),
                Options = Options?.Select(o => o).ToList(),
                CreationTime = CreationTime,
                UpdatingTime = UpdatingTime,
                MapDataID = MapDataID,
                Status = Status,
                Meta = Meta,
                Spaces = Spaces?.DeepCopy(),
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
                LastUpdatedOptionId = LastUpdatedOptionId,
                LastEditUserId = LastEditUserId,
                Favorite = Favorite,
                FolderId = FolderId,
                Version = Version,
            };

            return project;
        }
        
        /// <summary>
        /// Leaves ID, Name and the timestamps at their defaults and Version at 0. LastEditUserId
        /// starts as the creator, and SiteContour, Options and the user-data dictionary begin empty
        /// rather than null so items can be added at once; the dictionary is set through the
        /// _userData member directly.
        /// </summary>
        public static ProjectDB CreateProject(string UserId, long CompanyId)
        {
            return new ProjectDB
            {
                UserId = UserId,
                LastEditUserId = UserId,
                CompanyId = CompanyId,
                SiteContour = new List<Point2DDB>(),
                Options = new List<string>(),
                _userData = new Dictionary<string, string>(),
            };
        }
        public const string ConstName = "name";
        /// <summary>
        /// Returns LastEditUserId unless it is null or empty, in which case the owner's UserId
        /// stands in, so a record with no editor set still reports one.
        /// </summary>
        public string GetFixedLastEditUserId()
        {
            if (!string.IsNullOrEmpty(LastEditUserId))
                return LastEditUserId;
            else
                return UserId;
        } 
        public const string ConstUpdatingTime = "updatingtime";
        public const string ConstCreationTime = "creationtime";

    }

    /// <summary>
    /// View shape of a project: it has no CompanyId, adds the Preview bytes, and holds CreationTime
    /// and UpdatingTime as long values where ProjectDB holds DateTime.
    /// </summary>
    public sealed class ProjectVM : UserDataObject
    {
        public string ID { get; set; }
        public string UserId { get; set; }
        public string Name { get; set; }
        public string Place { get; set; }
        public MapBoundary Boundary { get; set; }
        public List<Point2DDB> SiteContour { get; set; }
        public MapLocation Location { get; set; }
        public string MapDataID { get; set; }
        public List<string> Options { get; set; }
        public long CreationTime { get; set; }
        public long UpdatingTime { get; set; }
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ProjectStatusType Status { get; set; }
        /// <summary>
        /// A json string where we can save the customizable properties per project. 
        /// </summary>
        public string Meta { get; set; }
        public MassingConstants Spaces { get; set; }
        /// <summary>
        /// The user Id of the user who last updated the project.
        /// </summary>
        public string LastEditUserId { get; set; }
        /// <summary>
        /// The option Id of the last updated option.
        /// </summary>
        public string LastUpdatedOptionId { get; set; }
        public byte[] Preview { get; set; }
        public bool Favorite { get; set; }
        public string FolderId { get; set; }
        public int Version { get; set; }
    }

    /// <summary>
    /// DeepCopy builds a new inner list for every row, and since doubles are values the copy shares
    /// nothing with the source; an empty boundary copies to an empty one.
    /// </summary>
    public sealed class MapBoundary : List<List<double>>, IDeepCopy<MapBoundary>
    {
        public MapBoundary DeepCopy()
        {
            var copy = new MapBoundary();
            copy.AddRange(
                this.ToList()
                .Select(o => o.ToList()
                .Select(l => l).ToList()).ToList());

            return copy;
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class ReportStateDB : IDeepCopy<ReportStateDB>
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<string> ColumnDefs { get; set; }
        /// <summary>
        /// Hidden from JSON only; DeepCopy does not carry it over, so a copy has it null.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> _filterModel { get; set; }
        public Dictionary<string, string> FilterModel { get; set; }
        public bool IsPivot { get; set; }

        /// <summary>
        /// ColumnDefs and FilterModel get new collections holding the same strings; a null one
        /// stays null.
        /// </summary>
        public ReportStateDB DeepCopy() => new ReportStateDB
        {
            Id = Id,
            Name = Name,
            ColumnDefs = ColumnDefs?.Select(p => p).ToList(),
            FilterModel = FilterModel?.ToDictionary(p => p.Key, p => p.Value),
            IsPivot = IsPivot
        };
    }

    public sealed class ReportStateVM
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The view form widens column definitions and filter values to object and makes IsPivot
        /// nullable, so it can hold values the DB form's string types cannot.
        /// </summary>
        public List<object> ColumnDefs { get; set; }
        public Dictionary<string, object> FilterModel { get; set; }
        public bool? IsPivot { get; set; }
    }

    public sealed class Rotation3DDB : IDeepCopy<Rotation3DDB>
    {
        /// <summary>
        /// JSON keys carry a leading underscore (_order, _x, _y, _z), so payloads must use those
        /// names rather than the property names.
        /// </summary>
        [JsonProperty("_order")]
        public string Order { get; set; }
        [JsonProperty("_x")]
        public double X { get; set; }
        [JsonProperty("_y")]
        public double Y { get; set; }
        [JsonProperty("_z")]
        public double Z { get; set; }

        public Rotation3DDB DeepCopy() => new Rotation3DDB { X = X, Y = Y, Z = Z, Order = Order };
        public static readonly string DefaultOrder = "XYZ";
        public static readonly string DefaultOrderFlip = "XZY";
        
        /// <summary>
        /// Builds a rotation with X and Y at 0, order XYZ and the given Z; with no argument it is
        /// the zero rotation.
        /// </summary>
        public static Rotation3DDB GetDefaultWithZRotation(double rotationZ = 0) => 
            new Rotation3DDB() { Order = Rotation3DDB.DefaultOrder, Z = rotationZ };
    }

    public static class Helper
    {
        /// <summary>
        /// Guid.ToString() yields the hyphenated 8-4-4-4-12 form; ToLower keeps the hex lowercase
        /// so ids compare as plain strings.
        /// </summary>
        public static string GetId(Guid Uuid) => Uuid.ToString().ToLower();
    }

    public class EntityObject : IDeepCopy<EntityObject>
    {
        public Guid Uuid { get; set; }
        
        public EntityObject DeepCopy()
        {
            return new EntityObject
            {
                Uuid = Uuid,
            };
        }
        public string GetId() => Helper.GetId(Uuid);
    }

    public class SimpleObject : UserDataObject, IDeepCopy<SimpleObject>
    {
        public new Guid Uuid { get; set; }

        /// <summary>
        /// DeepCopy here and in the subclasses below is redeclared with new, not overridden, so the
        /// method run depends on the static type: copying a SimpleNamedObject through a
        /// SimpleObject reference returns a plain SimpleObject without Name.
        /// </summary>
        public new SimpleObject DeepCopy()
        {
            return new SimpleObject
            {
                Uuid = Uuid,
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
            };
        }

        public string GetId() => Helper.GetId(Uuid);
    }

    public class SimpleObjectWithoutUD : IDeepCopy<SimpleObjectWithoutUD>
    {
        public Guid Uuid { get; set; }

        public SimpleObjectWithoutUD DeepCopy()
        {
            return new SimpleObjectWithoutUD
            {
                Uuid = Uuid
            };
        }

        public string GetId() => Helper.GetId(Uuid);
    }

    public class SimpleNamedObject : SimpleObject, IDeepCopy<SimpleNamedObject>
    {
        public string Name { get; set; }
        public new SimpleNamedObject DeepCopy()
        {
            return new SimpleNamedObject
            {
                Uuid = Uuid,
                Name = Name,
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
            };
        }
    }

    public class NamedEntityObject : EntityObject, IDeepCopy<NamedEntityObject>
    {
        public string Name { get; set; }

        public new NamedEntityObject DeepCopy()
        {
            return new NamedEntityObject
            {
                Uuid = Uuid,
                Name = Name,
            };
        }
    }

    public class SimpleTypedObject : SimpleObject, IDeepCopy<SimpleTypedObject>
    {
        public string Type { get; set; }

        public new SimpleTypedObject DeepCopy()
        {
            return new SimpleTypedObject
            {
                Uuid = Uuid,
                Type = Type,
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class Site : SimpleNamedObject, IDeepCopy<Site>
    {
        public List<Vertex3DDB> Points { get; set; }

        /// <summary>
        /// Each Vertex3DDB is copied through its own DeepCopy, so editing the copied points leaves
        /// the source site's points as they were.
        /// </summary>
        public new Site DeepCopy()
        {
            return new Site
            {
                Uuid = Uuid,
                Name = Name,
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
                Points = Points?.Select(l => l.DeepCopy()).ToList(),
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class SiteCutter : SimpleNamedObject, IDeepCopy<SiteCutter>
    {
        public List<Vertex3DDB> Points { get; set; }

        public new SiteCutter DeepCopy()
        {
            return new SiteCutter
            {
                Uuid = Uuid,
                Name = Name,
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
                Points = Points?.Select(l => l.DeepCopy()).ToList(),
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class SlabDef : IDeepCopy<SlabDef>
    {
        public int Id { get; set; }
        public string AssetIdentity { get; set; }
        public RawLayoutContour Contour { get; set; }
        public Binding Binding { get; set; }
        public float Offset { get; set; }

        /// <summary>
        /// Contour is deep-copied, while Binding is assigned as it stands, with no DeepCopy call.
        /// </summary>
        public SlabDef DeepCopy() => new SlabDef
        {
            Id = Id,
            AssetIdentity = AssetIdentity,
            Contour = Contour?.DeepCopy(),
            Binding = Binding,
            Offset = Offset,
        };
    }

    [BsonIgnoreExtraElements]
    public sealed class TeamSpaceDataDB : IDeepCopy<TeamSpaceDataDB>, Platform.Nemesis.DAL.Abstration.Models.ICreationAndUpdating
    {
        /// <summary>
        /// CompanyId is the document key, so there is one team-space record per company.
        /// </summary>
        [BsonId]
        public long CompanyId { get; set; }
        public MagneticsConfig Magnetics { get; set; }
        public MassingConstants Constants { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime UpdatingTime { get; set; }
        public string LastEditUserId { get; set; }

        /// <summary>
        /// Magnetics and Constants copy through their own DeepCopy; a null one stays null.
        /// </summary>
        public TeamSpaceDataDB DeepCopy() => new TeamSpaceDataDB
        {
            CompanyId = CompanyId,
            Magnetics = Magnetics?.DeepCopy(),
            Constants = Constants?.DeepCopy(),
            CreationTime = CreationTime,
            UpdatingTime = UpdatingTime,
            LastEditUserId = LastEditUserId
        };
    }

    public sealed class TeamSpaceDataVM
    {
        public long CompanyId { get; set; }
        public MagneticsConfig Magnetics { get; set; }
        public MassingConstants Constants { get; set; }
        /// <summary>
        /// Times are longs here, against DateTime in TeamSpaceDataDB.
        /// </summary>
        public long CreationTime { get; set; }
        public long UpdatingTime { get; set; }
        public string LastEditUserId { get; set; }
    }
    
    [BsonIgnoreExtraElements]
    public sealed class UnitBodyDef : IDeepCopy<UnitBodyDef>
    {
        public List<UnitWallDef2> Walls { get; set; }
        public List<UnitWallDef2> Lines { get; set; }
        public List<UnitRoomDef2> Rooms { get; set; }
        public List<GenericObjectDef> Objects { get; set; }
        public List<UnitFloorDef> Floors { get; set; }
        public List<UnitCeilingDef> Ceilings { get; set; }
        public List<UnitRailingDef> Railings { get; set; }

        /// <summary>
        /// Every element of each list is deep-copied one by one; Walls and Lines share the
        /// UnitWallDef2 type but are copied into separate lists, and a null list stays null.
        /// </summary>
        public UnitBodyDef DeepCopy() => new UnitBodyDef
        {
            Walls = Walls?.Select(o => o.DeepCopy()).ToList(),
            Lines = Lines?.Select(o => o.DeepCopy()).ToList(),
            Rooms = Rooms?.Select(o => o.DeepCopy()).ToList(),
            Objects = Objects?.Select(o => o.DeepCopy()).ToList(),
            Floors = Floors?.Select(o => o.DeepCopy()).ToList(),
            Ceilings = Ceilings?.Select(o => o.DeepCopy()).ToList(),
            Railings = Railings?.Select(o => o.DeepCopy()).ToList()
        };
    }
}
