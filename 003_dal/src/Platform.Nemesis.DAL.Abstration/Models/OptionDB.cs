/*
 * Defines the stored option record, a lighter record with a subset of its fields, view models with
 * matching fields, and two smaller records for BIM links and per-option map data.
 * OptionDB.DeepCopy rebuilds each list, using element DeepCopy for objects and a new list of the
 * same strings for Images. It clones the Preview bytes and UserData into new instances and keeps
 * null members null. The view models use long timestamps instead of DateTime, and none of them
 * copies or checks data itself.
 */
using MongoDB.Bson.Serialization.Attributes;
using Platform.Nemesis.DAL.Abstration.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// Holds a subset of OptionDB's properties and has no DeepCopy. With BsonIgnoreExtraElements, a
    /// full option document can be read into it, and the fields it lacks are skipped.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class OptionBaseDB : UserDataObject, ICreationAndUpdating
    {
        [BsonId]
        public string ID { get; set; }
        public string ProjectId { get; set; }
        public string Name { get; set; }
        public List<Building> Buildings { get; set; }
        public List<Site> Sites { get; set; } = new List<Site>();
        public DateTime CreationTime { get; set; }
        public DateTime UpdatingTime { get; set; }
        public string MapDataID { get; set; }
        public int CoveToolProjectId { get; set; }
        public string LastEditUserId { get; set; }
    }

    [BsonIgnoreExtraElements]
    public sealed class OptionDB : UserDataObject, IDeepCopy<OptionDB>, ICreationAndUpdating
    {
        [BsonId]
        public string ID { get; set; }
        public string ProjectId { get; set; }
        public string Name { get; set; }
        public List<Building> Buildings { get; set; }
        /// <summary>
        /// These list initializers run only at construction. DeepCopy overwrites them with null
        /// when the source list is null.
        /// </summary>
        public List<Site> Sites { get; set; } = new List<Site>();
        public List<SiteCutter> Rulers { get; set; }
        public List<SiteCutter> SiteCutters { get; set; } = new List<SiteCutter>();
        public List<SiteCutter> Polylines { get; set; } = new List<SiteCutter>();
        public DateTime CreationTime { get; set; }
        public DateTime UpdatingTime { get; set; }
        /// <summary>
        /// DeepCopy clones these bytes with ToArray, so writing into the copy's array leaves the
        /// source unchanged.
        /// </summary>
        public byte[] Preview { get; set; }
        public List<ReportStateDB> ReportStates { get; set; }
        public string MapDataID { get; set; }
        public int CoveToolProjectId { get; set; }
        public List<BimObject> Bims { get; set; }
        public List<string> Images { get; set; }
        public List<BackgroundObject> BackgroundImages { get; set; }
        public string LastEditUserId { get; set; }
        public GridDB Grid { get; set; }
        public List<PositionObject> GenericObjects { get; set; }
        public List<GraphDataDB> Graphs { get; set; }
        public List<GraphBuildingDB> GraphBuildings { get; set; }

        /// <summary>
        /// UserData becomes a new dictionary with the same keys and values. Adding or removing
        /// entries in the copy leaves the source intact, but any reference-type values are shared.
        /// </summary>
        public OptionDB DeepCopy()
        {
            return new OptionDB
            {
                ID = ID,
                ProjectId = ProjectId,
                Name = Name,
                Buildings = Buildings?.Select(l => l.DeepCopy()).ToList(),
                Sites = Sites?.Select(l => l.DeepCopy()).ToList(),
                SiteCutters = SiteCutters?.Select(l => l.DeepCopy()).ToList(),
                Rulers = Rulers?.Select(l => l.DeepCopy()).ToList(),
                CreationTime = CreationTime,
                UpdatingTime = UpdatingTime,
                Preview = Preview?.ToArray(),
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
                Polylines = Polylines?.Select(l => l.DeepCopy()).ToList(),
                ReportStates = ReportStates?.Select(l => l.DeepCopy()).ToList(),
                MapDataID = MapDataID,
                CoveToolProjectId = CoveToolProjectId,
                Bims = Bims?.Select(l => l.DeepCopy()).ToList(),
                Images = Images?.Select(l => l).ToList(),
                BackgroundImages = BackgroundImages?.Select(l => l.DeepCopy()).ToList(),
                LastEditUserId = LastEditUserId,
                Grid = Grid?.DeepCopy(),
                GenericObjects = GenericObjects?.Select(l => l.DeepCopy()).ToList(),
                Graphs = Graphs?.Select(l => l.DeepCopy()).ToList(),
                GraphBuildings = GraphBuildings?.Select(l => l.DeepCopy()).ToList()
            };
        }
    }

    /// <summary>
    /// Generic over the type of Preview: OptionVM holds it as bytes and OptionVMUpdate as a string,
    /// and all other members are shared. Unlike OptionDB, it has no ProjectId or CoveToolProjectId,
    /// uses long timestamps and holds ReportStateVM entries. Grid, Graphs and GraphBuildings reuse
    /// the stored types directly.
    /// </summary>
    public class OptionVMBase<T> : UserDataObject
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public List<Building> Buildings { get; set; }
        public List<Site> Sites { get; set; }
        public List<SiteCutter> SiteCutters { get; set; }
        public List<SiteCutter> Rulers { get; set; }
        public List<SiteCutter> Polylines { get; set; }
        public long CreationTime { get; set; }
        public long UpdatingTime { get; set; }
        public T Preview { get; set; }
        public List<ReportStateVM> ReportStates { get; set; }
        public string MapDataID { get; set; }
        public List<BimObject> Bims { get; set; }
        public List<string> Images { get; set; }
        public List<BackgroundObject> BackgroundImages { get; set; }
        public string LastEditUserId { get; set; }
        public GridDB Grid { get; set; }
        public List<PositionObject> GenericObjects { get; set; }
        public List<GraphDataDB> Graphs { get; set; }
        public List<GraphBuildingDB> GraphBuildings { get; set; }
    }

    public sealed class OptionVM : OptionVMBase<byte[]> { }
    public sealed class OptionVMUpdate : OptionVMBase<string> { }

    /// <summary>
    /// Ties a building id to a mesh link and a BimObjectType. DeepCopy copies the three members
    /// directly.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class BimObject : IDeepCopy<BimObject>
    {
        public string BuildingID { get; set; }
        public string LinkToMesh { get; set; }
        public BimObjectType Type { get; set; }

        public BimObject DeepCopy()
        {
            return new BimObject
            {
                BuildingID = BuildingID,
                LinkToMesh = LinkToMesh,
                Type = Type
            };
        }
    }

    /// <summary>
    /// Per-option map data made of 3D buildings and a site contour of 2D points. Both lists start
    /// empty on construction, but DeepCopy keeps a null list null and otherwise deep-copies each
    /// element.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class OptionMapDataDB : IDeepCopy<OptionMapDataDB>, ICreationAndUpdating
    {
        [BsonId]
        public string ID { get; set; }
        public List<BaseBuilding> Buildings3D { get; set; } = new List<BaseBuilding>();
        public List<Point2DDB> SiteContour { get; set; } = new List<Point2DDB>();
        public DateTime CreationTime { get; set; }
        public DateTime UpdatingTime { get; set; }

        public OptionMapDataDB DeepCopy()
        {
            return new OptionMapDataDB
            {
                ID = ID,
                Buildings3D = Buildings3D?.Select(l => l.DeepCopy()).ToList(),
                SiteContour = SiteContour?.Select(l => l.DeepCopy()).ToList(),
                CreationTime = CreationTime,
                UpdatingTime = UpdatingTime,
            };
        }
    }

    /// <summary>
    /// Counterpart of OptionMapDataDB with long timestamps and no list initializers, so its lists
    /// stay null until set.
    /// </summary>
    public sealed class OptionMapDataVM
    {
        public string ID { get; set; }
        public List<BaseBuilding> Buildings3D { get; set; }
        public List<Point2DDB> SiteContour { get; set; }
        public long CreationTime { get; set; }
        public long UpdatingTime { get; set; }
    }
}
