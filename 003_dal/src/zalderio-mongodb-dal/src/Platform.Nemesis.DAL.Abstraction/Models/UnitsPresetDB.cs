/*
 * Stores a units preset as a MongoDB document keyed by Uuid and builds one from a UnitsPreset
 * input. GetFromUnitsPreset first normalizes the input in place (an empty Units list, empty Tags
 * for units lacking them, Version 0, then InitRooms) and then copies its data into a new record
 * with fresh timestamps and blank edit, preview and version-link fields. DeepCopy clones an
 * existing record field by field, and GetFileKey builds a slash-separated storage key from a
 * prefix, company id and file name.
 */
using Models.Rules;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using Platform.Nemesis.DAL.Abstration.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class UnitsPresetDB : UserDataObject, IDeepCopy<UnitsPresetDB>, ICreationAndUpdating
    {
        /// <summary>
        /// Maps to the MongoDB document _id, so each preset needs a distinct value.
        /// </summary>
        [BsonId]
        public string Uuid { get; set; }

        public string Name { get; set; }

        public List<BaseMassingConstant> Rooms { get; set; } = new List<BaseMassingConstant>();

        public string TemplateName { get; set; }

        public string PathToTemplate { get; set; }

        public List<UnitDefinition> Units { get; set; }

        public double Height { get; set; }

        public AssetIdentities DefaultAssets { get; set; }

        public DateTime CreationTime { get; set; }

        public DateTime UpdatingTime { get; set; }

        public string LastEditUserId { get; set; }

        public long CompanyId { get; set; }

        public string PreviewFileName { get; set; }

        public string RevitVersion { get; set; }

        public int? Version { get; set; }

        public string LastVersionId { get; set; }

        public string MasterVersionId { get; set; }

        public bool Archived { get; set; }

        public PuzzleSolverConfig SolverConfig { get; set; }

        public string RevitAssetLink { get; set; }

        public string UniqueRevitFileId { get; set; }

        /// <summary>
        /// Changes the passed UnitsPreset: callers see its Units, unit Tags and Version filled in
        /// and whatever InitRooms does, even though the returned record holds copies.
        /// </summary>
        public static UnitsPresetDB GetFromUnitsPreset(UnitsPreset unitsPreset)
        {
            // Read once so CreationTime and UpdatingTime of a new record are identical.
            var now = DateTime.UtcNow;
            if (unitsPreset.Units == null)
            {
                unitsPreset.Units = new List<UnitDefinition>();
            }
            // Runs after the null check above, so Units is never null here.
            unitsPreset.Units.ForEach(
                o =>
                {
                    if (o.Tags == null)
                    {
                        o.Tags = new List<BaseMassingConstant>();
                    }
                });
            // A preset without a version is stored as version 0.
            if (!unitsPreset.Version.HasValue)
            {
                unitsPreset.Version = 0;
            }
            // Called before Rooms is read below, so the record receives the rooms as they stand
            // after InitRooms.
            unitsPreset.InitRooms();
            // UserData gets a new dictionary holding the same value objects, or an empty one when
            // the input has none; Archived is not set and so starts false. MasterVersionId falls
            // back to GetId(), the same source as Uuid, so a preset with no master becomes its own
            // master. SolverConfig is the input's own instance, not a copy, or
            // PuzzleSolverConfig.GetDefault() when absent.
            var result = new UnitsPresetDB
            {
                Uuid = unitsPreset.GetId(),
                Name = unitsPreset.Name,
                UserData = unitsPreset.UserData?.ToDictionary(p => p.Key, p => p.Value) ?? new Dictionary<string, object>(),
                TemplateName = unitsPreset.TemplateName,
                PathToTemplate = unitsPreset.PathToTemplate,
                Units = unitsPreset.Units?.Select(l => l.DeepCopy()).ToList(),
                Height = unitsPreset.Height,
                DefaultAssets = unitsPreset.DefaultAssets?.DeepCopy(),
                CreationTime = now,
                UpdatingTime = now,
                LastEditUserId = string.Empty,
                CompanyId = unitsPreset.CompanyId,
                PreviewFileName = string.Empty,
                RevitVersion = unitsPreset.RevitVersion,
                Version = unitsPreset.Version,
                LastVersionId = string.Empty,
                MasterVersionId = string.IsNullOrEmpty(unitsPreset.MasterVersionId) ? unitsPreset.GetId() : unitsPreset.MasterVersionId,
                Rooms = unitsPreset.Rooms?.Select(l => l.DeepCopy()).ToList() ?? new List<BaseMassingConstant>(),
                SolverConfig = unitsPreset.SolverConfig == null ? PuzzleSolverConfig.GetDefault() : unitsPreset.SolverConfig,
                RevitAssetLink = unitsPreset.RevitAssetLink,
                UniqueRevitFileId = unitsPreset.UniqueRevitFileId
            };
            return result;
        }

        /// <summary>
        /// Units, Rooms, DefaultAssets and SolverConfig are cloned through DeepCopy, while UserData
        /// gets a new dictionary holding the same value objects. Null UserData, Units and
        /// SolverConfig stay null, but a null Rooms becomes an empty list. Timestamps are kept
        /// rather than refreshed.
        /// </summary>
        public UnitsPresetDB DeepCopy()
        {
            var result = new UnitsPresetDB()
            {
                Uuid = Uuid,
                Name = Name,
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
                TemplateName = TemplateName,
                PathToTemplate = PathToTemplate,
                Units = Units?.Select(l => l.DeepCopy()).ToList(),
                Height = Height,
                DefaultAssets = DefaultAssets?.DeepCopy(),
                CreationTime = CreationTime,
                UpdatingTime = UpdatingTime,
                LastEditUserId = LastEditUserId,
                CompanyId = CompanyId,
                PreviewFileName = PreviewFileName,
                RevitVersion = RevitVersion,
                Version = Version,
                LastVersionId = LastVersionId,
                MasterVersionId = MasterVersionId,
                Rooms = Rooms?.Select(l => l.DeepCopy()).ToList() ?? new List<BaseMassingConstant>(),
                Archived = Archived,
                SolverConfig = SolverConfig?.DeepCopy(),
                RevitAssetLink = RevitAssetLink,
                UniqueRevitFileId = UniqueRevitFileId
            };
            return result;
        }

        /// <summary>
        /// No separator inside the inputs is escaped. Example: prefix "previews", company 42 and
        /// file "a.png" give "previews/42/a.png".
        /// </summary>
        public static string GetFileKey(string prefix, long companyId, string fileName)
        {
            return $"{prefix}/{companyId}/{fileName}";
        }
    }
}
