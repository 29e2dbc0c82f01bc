/*
 * Defines a stored preset made of unit definitions, default architecture assemblies, room
 * constants and solver settings, plus the per-unit record that holds geometry and nested bodies.
 * Each of the three types builds its DeepCopy by carrying strings and value fields over directly
 * and calling DeepCopy on each nested object and list element, rather than assigning them by
 * reference. The copies treat null differently by field: UnitsPreset.Rooms, UnitDefinition.Tags
 * and the three assembly lists come back as empty lists, while Units, Contour, Holes and single
 * nested objects stay null. InitRooms fills Rooms when it is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Models.Architecture;
using Models.Rules;
using Platform.Nemesis.DAL.Models;
using Platform.Nemesis.DAL.Abstration.Models;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;

namespace Platform.Nemesis.DAL.Models
{
    public sealed class UnitsPreset : SimpleNamedObject, IUnitPreset, IDeepCopy<UnitsPreset>
    {
        /// <summary>
        /// Name of the file which is a preview of the preset
        /// </summary>
        public const string PreviewFileNameConst = "presetPreview";

        /// <summary>
        /// These are compile-time constants, so their values are copied into calling code and a
        /// changed value reaches other assemblies only after those are rebuilt.
        /// </summary>
        public const string PresetDefaultFolder = "presetData";

        public const string PreviewDefaultFolder = "previews";


        public string TemplateName { get; set; }

        public string PathToTemplate { get; set; }
        public List<UnitDefinition> Units { get; set; }

        public double Height { get; set; }

        public AssetIdentities DefaultAssets { get; set; }

        public string LastEditUserId { get; set; }
        public long CompanyId { get; set; }
        public bool IsPreview { get; set; }

        public string RevitVersion { get; set; }

        public int? Version { get; set; }

        public string MasterVersionId { get; set; }

        public List<BaseMassingConstant> Rooms { get; set; }

        public long CreationTime { get; set; }

        public long UpdatingTime { get; set; }

        public bool? Archived { get; set; }

        public PuzzleSolverConfig SolverConfig { get; set; }

        /// <summary>
        /// RevitFileRepoLink to the source file if this preset was created from a revit file
        /// </summary>
        public string RevitAssetLink { get; set; }

        /// <summary>
        /// The Unique galaxy element id of the revit file. 
        /// Might be null in case of universal presets, and is needed because of the way revit saves unique Ids (always differs in unclosed file)
        /// </summary>
        public string UniqueRevitFileId { get; set; }

        /// <summary>
        /// Declared with new, so a call made through a base-type reference does not reach this
        /// method. A null entry in Units or Rooms makes the per-element DeepCopy throw, so both
        /// lists must hold no nulls.
        /// </summary>
        public new UnitsPreset DeepCopy()
        {
            // UserData is rebuilt as a new dictionary with the same keys, but its values are
            // carried over as they are rather than copied. Every property declared in this class
            // is listed below, so a property added later must be added here too or the copy will
            // hold its default.
            return new UnitsPreset
            {
                Uuid = Uuid,
                Name = Name,
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
                TemplateName = TemplateName,
                PathToTemplate = PathToTemplate,
                Units = Units?.Select(l => l.DeepCopy()).ToList(),
                Height = Height,
                DefaultAssets = DefaultAssets?.DeepCopy(),
                LastEditUserId = LastEditUserId,
                CompanyId = CompanyId,
                IsPreview = IsPreview,
                RevitVersion = RevitVersion,
                Version = Version,
                MasterVersionId = MasterVersionId,
                Rooms = Rooms?.Select(l => l.DeepCopy()).ToList() ?? new List<BaseMassingConstant>(),
                CreationTime = CreationTime,
                UpdatingTime = UpdatingTime,
                Archived = Archived,
                SolverConfig = SolverConfig?.DeepCopy(),
                RevitAssetLink = RevitAssetLink,
                UniqueRevitFileId = UniqueRevitFileId
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class AssetIdentities : IDeepCopy<AssetIdentities>
    {

        /// <summary>
        /// These lists start empty on construction, but a caller or deserializer can still assign
        /// null, which is why DeepCopy replaces a null list with an empty one.
        /// </summary>
        public List<ArchitectureAssembly> Slabs { get; set; } = new List<ArchitectureAssembly>();

        public List<ArchitectureAssembly> Walls { get; set; } = new List<ArchitectureAssembly>();

        public List<ArchitectureAssembly> Roofs { get; set; } = new List<ArchitectureAssembly>();


        public string WallExternal { get; set; }

        public string WallInternal { get; set; }

        public string Slab { get; set; }
        public string Roof { get; set; }

        public AssetIdentities DeepCopy()
        {
            // After copying, all three lists are non-null even if the source held null, so code
            // reading a copy need not check them; the four strings are carried over unchanged,
            // null included.
            return new AssetIdentities
            {
                Slabs = Slabs?.Select(x => x.DeepCopy()).ToList() ?? new List<ArchitectureAssembly>(),
                Walls = Walls?.Select(x => x.DeepCopy()).ToList() ?? new List<ArchitectureAssembly>(),
                Roofs = Roofs?.Select(x => x.DeepCopy()).ToList() ?? new List<ArchitectureAssembly>(),
                WallExternal = WallExternal,
                WallInternal = WallInternal,
                Slab = Slab,
                Roof = Roof
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class UnitDefinition : SimpleNamedObject, IDeepCopy<UnitDefinition>
    {
        public string UniqueId { get; set; }

        /// <summary>
        /// RevitFileRepoLink to the revit file for this unit type (without temporary link data)
        /// </summary>
        public string RevitAssetLink { get; set; }

        public double Width { get; set; }

        public double Length { get; set; }

        public string UnitTypeId { get; set; }

        public UnitBody Body { get; set; }

        public UnitBodyDef Definition { get; set; }

        public List<Point2DDB> Contour { get; set; }

        /// <summary>
        /// Each hole is its own point list; DeepCopy rebuilds both the outer list and each inner
        /// one, so no inner hole list may be null.
        /// </summary>
        public List<List<Point2DDB>> Holes { get; set; }

        public List<BaseMassingConstant> Tags { get; set; }

        public long? ElementId { get; set; }

        public ManifoldUnitBody PuzzleBody { get; set; }

        #region Estimation data

        public MorphingDataBody MorphingData { get; set; }

        #endregion

        public UnitDefinition DeepCopy()
        {
            // Tags falls back to an empty list on null while Contour and Holes stay null, so a
            // copy keeps the null-or-empty difference for geometry but not for tags.
            return new UnitDefinition
            {
                Uuid = Uuid,
                Name = Name,
                UserData = UserData?.ToDictionary(p => p.Key, p => p.Value),
                RevitAssetLink = RevitAssetLink,
                Width = Width,
                Length = Length,
                UnitTypeId = UnitTypeId,
                Body = Body?.DeepCopy(),
                Definition = Definition?.DeepCopy(),
                Contour = Contour?.Select(l => l.DeepCopy()).ToList(),
                Holes = Holes?.Select(l => l.Select(h => h.DeepCopy()).ToList()).ToList(),
                Tags = Tags?.Select(l => l.DeepCopy()).ToList() ?? new List<BaseMassingConstant>(),
                ElementId = ElementId,
                PuzzleBody = PuzzleBody?.DeepCopy(),
                MorphingData = MorphingData?.DeepCopy(),
                UniqueId = UniqueId
            };
        }
    }
}
