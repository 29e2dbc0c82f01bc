/*
 * Holds a building document mapped for MongoDB, which skips stored fields that have no matching
 * property on load. Units, layout groups, levels and new-format level layouts sit beside the
 * obsolete Blocks and LayoutContainers lists. DeepCopy rebuilds each list element by element, so
 * the copy shares no lists or nested model objects. Conversion from BaseBuilding keeps identity,
 * transform, user data and blocks, and starts the rest empty. GetCoveToolProjectId keeps
 * CoveToolProjectId and its user-data entry in step, so reading it can change either one.
 */
using DesignData.JsonHelper;
using Models;
using MongoDB.Bson.Serialization.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class Building:
        BaseNamedObject,
        IDeepCopy<Building>
    {
        public const string LevelMark = "levelMarkBackend";
                
        public const string CoveToolProjectKey = "coveToolProjectId";

        public Building()
        {
        }

        [Obsolete]
        public List<Block> Blocks { get; set; }

        public List<RawUnit> Units { get; set; } = new List<RawUnit>();

        public int CoveToolProjectId { get; set; }

        public string UnitsPresetId { get; set; }

        /// <summary>
        /// Группы с раскладками
        /// </summary>
        public List<RawLayoutPack> LayoutGroups { get; set; } = new List<RawLayoutPack>();
                        
        [Obsolete]
        public List<RawLayoutContainer> LayoutContainers { get; set; } = new List<RawLayoutContainer>();
        
        /// <summary>
        /// Этажи.
        /// </summary>
        public List<BuildingLevel> Levels { get; set; } = new List<BuildingLevel>();

        /// <summary>
        /// Раскладки этажей только нового формата
        /// </summary>
        public List<RawLayoutContainerNew> LayoutContainersNew { get; set; } = new List<RawLayoutContainerNew>();
        
        /// <summary>
        /// Null lists stay null in the copy, but a null Flip becomes a new FlipObject, so every
        /// copy has a Flip. UserData becomes a new dictionary holding the same keys and values.
        /// </summary>
        public Building DeepCopy() =>
            new Building()
            {
                Uuid = this.Uuid,
                Name = this.Name,
                Position = this.Position?.DeepCopy(),
                Rotation = this.Rotation?.DeepCopy(),
                UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
                Blocks = this.Blocks?.Select(l => l.DeepCopy()).ToList(),
                Units = this.Units?.Select(l => l.DeepCopy()).ToList(),
                CoveToolProjectId = this.CoveToolProjectId,
                UnitsPresetId=this.UnitsPresetId,
                LayoutGroups=this.LayoutGroups?.Select(l=>l.DeepCopy()).ToList(),
                LayoutContainers=this.LayoutContainers?.Select(l=>l.DeepCopy()).ToList(),
                Levels = this.Levels?.Select(l => l.DeepCopy()).ToList(),
                LayoutContainersNew = this.LayoutContainersNew?.Select(l=>l.DeepCopy()).ToList(),
                Flip = this.Flip?.DeepCopy() ?? new FlipObject(),
            };
        /// <summary>
        /// CoveToolProjectId starts at -1 and UnitsPresetId at an empty string, while Blocks stays
        /// null if the source has none; Flip is not assigned here.
        /// </summary>
        public static implicit operator Building(BaseBuilding bl)=>
            new Building()
            {
                Uuid = bl.Uuid,
                Name = bl.Name,
                Position = bl.Position?.DeepCopy(),
                Rotation = bl.Rotation?.DeepCopy(),
                UserData = bl.UserData?.ToDictionary(p => p.Key, p => p.Value),
                Blocks = bl.Blocks?.Select(l => l.DeepCopy()).ToList(),
                Units = new List<RawUnit>(),
                CoveToolProjectId = -1,
                UnitsPresetId = string.Empty,
                LayoutGroups = new List<RawLayoutPack>(),
                LayoutContainers = new List<RawLayoutContainer>(),
                Levels = new List<BuildingLevel>(),
                LayoutContainersNew = new List<RawLayoutContainerNew>()

            };

        /// <summary>
        /// The user-data entry takes precedence. With the entry "42", the property becomes 42 and
        /// is returned. With no entry, the current property value is written into user data in its
        /// AsJson form and returned unchanged. A non-numeric entry makes Convert.ToInt32 throw.
        /// </summary>
        public int GetCoveToolProjectId()
        {
            // Makes sure a dictionary exists before the lookup and the write below.
            if (this.UserData == null)
            {
                this._userData = new Dictionary<string, string>();
            }

            if (this.UserData.TryGetValue(Building.CoveToolProjectKey, out var val))
            {
                this.CoveToolProjectId = Convert.ToInt32(val);
                return this.CoveToolProjectId;
            }
            else
            {
                this._userData[Building.CoveToolProjectKey] = this.CoveToolProjectId.AsJson();
                return this.CoveToolProjectId;
            }
        }
    }
}
