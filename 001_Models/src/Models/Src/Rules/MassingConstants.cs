/*
 * Holds the area categories and unit types used for massing, each with a type, display name, color
 * and two timestamps. GetDefault and DeepCopy create instances, and DeepCopy keeps a null list as
 * null instead of replacing it. UpdateTimeStamp gives every non-null entry the same created and
 * updated times. The FixTimeStamp overloads copy the timestamps of an existing item onto a new one
 * when the compared fields are equal, so an entry that has not changed keeps its original times.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.Rules
{
    public class MassingConstants : IDeepCopy<MassingConstants>
    {
        public List<AreaMassingConstant> AreaCategories { get; set; }
        public List<UnitMassingConstant> UnitTypes { get; set; }
        /// <summary>
        /// Both lists start empty rather than null.
        /// </summary>
        public static MassingConstants GetDefault()
        {
            return new MassingConstants()
            {
                AreaCategories = new List<AreaMassingConstant>(),
                UnitTypes = new List<UnitMassingConstant>()
            };
        }

        public MassingConstants DeepCopy()
        {
            var result = new MassingConstants()
            {
                AreaCategories = AreaCategories?.Select(o => o.DeepCopy())?.ToList(),
                UnitTypes = UnitTypes?.Select(o => o.DeepCopy())?.ToList()
            };
            return result;
        }

        /// <summary>
        /// Returns false and changes nothing when res is null. Otherwise it replaces null lists
        /// with empty ones, drops null entries and stamps each remaining entry. It returns true
        /// even if both lists end up empty.
        /// </summary>
        public static bool UpdateTimeStamp(MassingConstants res, long createdAt, long updatedAt)
        {
            if (res != null)
            {
                res.UnitTypes = res.UnitTypes ?? new List<UnitMassingConstant>();
                res.AreaCategories = res.AreaCategories ?? new List<AreaMassingConstant>();
                // Where builds a new list, so res.UnitTypes afterwards refers to a different list
                // object than before the call.
                res.UnitTypes = res.UnitTypes.Where(o => o != null).ToList();
                res.UnitTypes.ForEach(o =>
                {
                    o.UpdatedAt = updatedAt;
                    o.CreatedAt = createdAt;
                });
                res.AreaCategories = res.AreaCategories.Where(o => o != null).ToList();
                res.AreaCategories.ForEach(o =>
                {
                    o.UpdatedAt = updatedAt;
                    o.CreatedAt = createdAt;
                });
                return true;
            }

            return false;
        }
        /// <summary>
        /// Id and the timestamps are not compared, and string comparison is ordinal and
        /// case-sensitive. For example, two items that differ only in Id still match, and newItem
        /// takes originItem's times. Either argument being null throws.
        /// </summary>
        public static bool FixTimeStamp(UnitMassingConstant newItem, UnitMassingConstant originItem)
        {
            if (newItem.DisplayName == originItem.DisplayName
                && newItem.Color == originItem.Color
                && newItem.AreaType == originItem.AreaType 
                && newItem.Type == originItem.Type)
            {
                newItem.UpdatedAt = originItem.UpdatedAt;
                newItem.CreatedAt = originItem.CreatedAt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule as the unit overload, but AreaType does not exist here, so only DisplayName,
        /// Color and Type are compared.
        /// </summary>
        public static bool FixTimeStamp(AreaMassingConstant newItem, AreaMassingConstant originItem)
        {
            if (newItem.DisplayName == originItem.DisplayName
                && newItem.Color == originItem.Color 
                && newItem.Type == originItem.Type)
            {
                newItem.UpdatedAt = originItem.UpdatedAt;
                newItem.CreatedAt = originItem.CreatedAt;
                return true;
            }
            return false;
        }
    }

    public class BaseMassingConstant : IDeepCopy<BaseMassingConstant>
    {
        public string Type { get; set; }
        public string DisplayName { get; set; }
        public string Color { get; set; }

        public long UpdatedAt { get; set; }
        public long CreatedAt { get; set; }

        /// <summary>
        /// Derived classes hide this method with new rather than overriding it. A call through a
        /// BaseMassingConstant reference therefore runs this version and returns a base instance
        /// without Id or AreaType.
        /// </summary>
        public BaseMassingConstant DeepCopy()
        {
            return new BaseMassingConstant()
            {
                DisplayName = DisplayName,
                Color = Color,
                Type = Type,
                UpdatedAt = UpdatedAt,
                CreatedAt = CreatedAt
            };
        }
    }

    public sealed class AreaMassingConstant : BaseMassingConstant, IDeepCopy<AreaMassingConstant>
    {
        public string Id { get; set; }
        /// <summary>
        /// Uses Id as the type only when Type is null or empty; Type "" with Id "retail" becomes
        /// "retail", and an existing Type is kept.
        /// </summary>
        public void FixType()
        {
            if (string.IsNullOrEmpty(Type))
            {
                Type = Id;
            }
        }

        public new AreaMassingConstant DeepCopy()
        {
            return new AreaMassingConstant()
            {
                Id = Id,
                DisplayName = DisplayName,
                Color = Color,
                Type = Type,
                UpdatedAt = UpdatedAt,
                CreatedAt = CreatedAt
            };
        }
    }

    public sealed class UnitMassingConstant : BaseMassingConstant, IDeepCopy<UnitMassingConstant>
    {
        public String Id { get; set; }
        public string AreaType { get; set; }
        /// <summary>
        /// Copies AreaType as well as the members shared with AreaMassingConstant.
        /// </summary>
        public new UnitMassingConstant DeepCopy()
        {
            return new UnitMassingConstant()
            {
                Id = Id,
                DisplayName = DisplayName,
                Color = Color,
                AreaType = AreaType,
                Type = Type,
                UpdatedAt = UpdatedAt,
                CreatedAt = CreatedAt
            };
        }
    }
}
