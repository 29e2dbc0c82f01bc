/*
 * Holds two forms of a placed layout container: the newer one maps string keys to pairs of variant
 * and top-level ids, while the older one maps block to floor to variant, all as strings. Both
 * carry placement members from LocaCSObject and deep-copy them along with their maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson.Serialization.Attributes;


namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class RawLayoutContainerNew : LocaCSObject, IDeepCopy<RawLayoutContainerNew>
    {
        public Guid LayoutId { get; set; }

        /// <summary>
        /// top level to variant map.
        /// Key - ViewType
        /// Value - Mapping tying level<->variant and layout id
        /// </summary>
        public Dictionary<string, RawLayoutVariantLevel> LevelToLayoutVariant { get; set; }

        public RawLayoutContainerNew DeepCopy()
        {
            // A null map becomes an empty dictionary in the copy; each entry's value must be
            // non-null, since DeepCopy is called on it.
            return new RawLayoutContainerNew()
            {
                Uuid = this.Uuid,
                Position = this.Position?.DeepCopy(),
                Rotation = this.Rotation?.DeepCopy(),
                Flip = this.Flip?.DeepCopy(),
                LayoutId = this.LayoutId,
                LevelToLayoutVariant = this.LevelToLayoutVariant?.ToDictionary(
                    k => k.Key,
                    v => v.Value.DeepCopy()) ?? new Dictionary<string, RawLayoutVariantLevel>()
            };
        }
    }

    /// <summary>
    /// Holds only two Guids, so its copy is a plain value copy.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class RawLayoutVariantLevel : IDeepCopy<RawLayoutVariantLevel>
    {
        public Guid VariantId { get; set; }
        public Guid TopLevelId { get; set; }

        public RawLayoutVariantLevel DeepCopy()
        {
            return new RawLayoutVariantLevel()
            {
                VariantId = this.VariantId,
                TopLevelId = this.TopLevelId
            };
        }
    }

    // for back compatibility
    [BsonIgnoreExtraElements]
    public sealed class RawLayoutContainer : LocaCSObject, IDeepCopy<RawLayoutContainer>
    {
        public Guid LayoutId
        {
            get; set;
        }
        public Guid BlockId
        {
            get; set;
        }

        /// <summary>
        /// block to floor to variant map
        /// Key -  block uuid as string
        /// second key - floor uuid as string
        /// second value - variant uuid as string
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> BlockToFloorToLayoutVarianMap
        {
            get; set;
        }

        /// <summary>
        /// Uuid, Position, Rotation and Flip are copied by hand, so a base member not listed stays
        /// at its default on the copy.
        /// </summary>
        public RawLayoutContainer DeepCopy()
        {
            // Both dictionary levels are rebuilt while the strings are shared; a null outer map
            // becomes empty, and a null inner map would make the copy throw.
            return new RawLayoutContainer()
            {
                Uuid = this.Uuid,
                Position = this.Position?.DeepCopy(),
                Rotation = this.Rotation?.DeepCopy(),
                Flip = this.Flip?.DeepCopy(),
                LayoutId = this.LayoutId,
                BlockId = this.BlockId,
                BlockToFloorToLayoutVarianMap = this.BlockToFloorToLayoutVarianMap?.ToDictionary(
                k => k.Key,
                v => v.Value.ToDictionary(
                    kk => kk.Key,
                    vv => vv.Value))
                    ?? new Dictionary<string, Dictionary<string, string>>()
            };
        }
    }
}
