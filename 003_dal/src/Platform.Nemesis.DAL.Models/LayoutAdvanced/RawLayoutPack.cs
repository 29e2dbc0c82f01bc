namespace Platform.Nemesis.DAL.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using MongoDB.Bson.Serialization.Attributes;

    /// <summary>
    /// Unknown stored fields are ignored on read, as in the other models.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class RawLayoutPack : NamedEntityObject, IDeepCopy<RawLayoutPack>
    {
        /// <summary>
        /// Варианты раскладки
        /// </summary>
        public List<RawLayoutVariant> Variants
        {
            get; set;
        }

        /// <summary>
        /// Если true - работает только для квартир на одном этаже.
        /// Тогда RawLayoutVariantLevel не храняться в RawLayoutPack - можно запонятья ViewType
        /// </summary>
        public bool IsSingleFloorOnly { get; set; }

        /// <summary>
        /// Null Variants stays null. Each variant must be non-null, since its DeepCopy is called
        /// unguarded.
        /// </summary>
        public RawLayoutPack DeepCopy()
        {
            return new RawLayoutPack()
            {
                Uuid = this.Uuid,
                Name = this.Name,
                Variants = this.Variants?.Select(l => l.DeepCopy())?.ToList(),
                IsSingleFloorOnly = this.IsSingleFloorOnly
            };
        }

    }
}
