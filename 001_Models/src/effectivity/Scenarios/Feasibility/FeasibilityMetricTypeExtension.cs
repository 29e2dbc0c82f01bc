/*
 * Groups FeasibilityMetricType values into static lists, both by kind of measure (area, length,
 * quantity, volume) and by cost element (wall, door and balcony types, horizontal areas). It also
 * maps between metric types and the unit tables of UnitsEnumExtension. AllowedUnits picks the unit
 * table for a metric by searching the kind lists, and AllowedMetrics does the reverse, picking the
 * metric list whose unit table holds a unit. Both search in the same fixed order and return a
 * one-entry fallback when nothing matches. A metric may sit in several lists, e.g. CladdingType1
 * is in both AreaMetrics and WallTypes.
 */
using Models.Scenarios.ArchitecturalData;
using System.Collections.Generic;
using System.Linq;

namespace Models.Feasibility
{
    /// <summary>
    /// Extension of enum FeasibilityMetricType
    /// </summary>
    public static class FeasibilityMetricTypeExtension
    {
        /// <summary>
        /// Get list of horizontal/roadside area in block metrics
        /// </summary>
        public static IReadOnlyList<FeasibilityMetricType> HorizontalAreaMetrics = new List<FeasibilityMetricType>()
        {
            FeasibilityMetricType.GIA,
            FeasibilityMetricType.MaxFloorArea,
            FeasibilityMetricType.GIAwithoutNIAofResiAndAmenity
        };

        /// <summary>
        /// Get list of all Area metrics
        /// </summary>
        public static IReadOnlyList<FeasibilityMetricType> AreaMetrics = new List<FeasibilityMetricType>()
        {
            FeasibilityMetricType.GIA,
            FeasibilityMetricType.MaxFloorArea,
            FeasibilityMetricType.GlazingFacadeArea,
            FeasibilityMetricType.SolidFacadeArea,
            FeasibilityMetricType.TotalFacadeArea,
            FeasibilityMetricType.CladdingType1,
            FeasibilityMetricType.CladdingType2,
            FeasibilityMetricType.CladdingType3,
            FeasibilityMetricType.CladdingType4,
            FeasibilityMetricType.CladdingType5,
            FeasibilityMetricType.CladdingType6,
            FeasibilityMetricType.CladdingType7,
            FeasibilityMetricType.CladdingType8,
            FeasibilityMetricType.CladdingType9,
            FeasibilityMetricType.CladdingType10
        };

        /// <summary>
        /// Get list of all Volume metrics
        /// </summary>
        public static IReadOnlyList<FeasibilityMetricType> VolumeMetrics = new List<FeasibilityMetricType>()
        {
        };

        /// <summary>
        /// Get list of all Lenthg metrics
        /// </summary>
        public static IReadOnlyList<FeasibilityMetricType> LengthMetrics = new List<FeasibilityMetricType>()
        {
            FeasibilityMetricType.TotalLengthOfPartyWallsOfUnits,
            FeasibilityMetricType.TotalLengthOfPartyWallsOfAmenities,
            FeasibilityMetricType.TotalLengthOfPartyWallsSkirtingArea
        };

        /// <summary>
        /// Get list of all quantity metrics
        /// </summary>
        public static IReadOnlyList<FeasibilityMetricType> QuantityMetrics = new List<FeasibilityMetricType>()
        {
            FeasibilityMetricType.StairFlights,
            FeasibilityMetricType.ExternalSingle,
            FeasibilityMetricType.ExternalDouble,
            FeasibilityMetricType.InternalSingle,
            FeasibilityMetricType.InternalDouble,
            FeasibilityMetricType.MarketSaleBalconies,
            FeasibilityMetricType.MarketRentBalconies,
            FeasibilityMetricType.DiscountMarketRentBalconies,
            FeasibilityMetricType.SocialAffordableRentBalconies,
            FeasibilityMetricType.SharedOwnershipBalconies,
            FeasibilityMetricType.LiftsNumber,
            FeasibilityMetricType.LiftStopsNumber,
            FeasibilityMetricType.RiserMetalFloorsNumber,
            FeasibilityMetricType.AccessHatchesNumber
        };

        /// <summary>
        /// Get list of wall types
        /// </summary>
        public static IReadOnlyList<FeasibilityMetricType> WallTypes = new List<FeasibilityMetricType>()
        {
            FeasibilityMetricType.CladdingType1,
            FeasibilityMetricType.CladdingType2,
            FeasibilityMetricType.CladdingType3,
            FeasibilityMetricType.CladdingType4,
            FeasibilityMetricType.CladdingType5,
            FeasibilityMetricType.CladdingType6,
            FeasibilityMetricType.CladdingType7,
            FeasibilityMetricType.CladdingType8,
            FeasibilityMetricType.CladdingType9,
            FeasibilityMetricType.CladdingType10
        };

        /// <summary>
        /// Get list of door types
        /// </summary>
        public static IReadOnlyList<FeasibilityMetricType> DoorTypes = new List<FeasibilityMetricType>()
        {
            FeasibilityMetricType.ExternalSingle,
            FeasibilityMetricType.ExternalDouble,
            FeasibilityMetricType.InternalSingle,
            FeasibilityMetricType.InternalDouble
        };

        /// <summary>
        /// Get list of balcony types
        /// </summary>
        public static IReadOnlyList<FeasibilityMetricType> BalconyTypes = new List<FeasibilityMetricType>()
        {
            FeasibilityMetricType.MarketSaleBalconies,
            FeasibilityMetricType.MarketRentBalconies,
            FeasibilityMetricType.DiscountMarketRentBalconies,
            FeasibilityMetricType.SocialAffordableRentBalconies,
            FeasibilityMetricType.SharedOwnershipBalconies
        };

        /// <summary>
        /// Define units that matching to a particular Modular parameter
        /// </summary>
        /// <param name="ModularParameter">An Modular parameter unit</param>
        /// <returns></returns>
        public static IReadOnlyDictionary<UnitsEnum, float> AllowedUnits(this FeasibilityMetricType ModularParameter)
        {
            // Only the four kind lists are consulted, not WallTypes, DoorTypes, BalconyTypes or
            // HorizontalAreaMetrics, so membership in those alone gives no units. For example,
            // CladdingType4 is found in AreaMetrics and gets the area table.
            // GIAwithoutNIAofResiAndAmenity, listed only in HorizontalAreaMetrics, falls through
            // to the fallback.
            if (AreaMetrics.Contains(ModularParameter))
                return UnitsEnumExtension.Areas;

            // Each Contains is a linear scan of a short list, and the first list holding the
            // metric wins, so a metric placed in two kind lists would be decided by the earlier
            // check.
            if (LengthMetrics.Contains(ModularParameter))
                return UnitsEnumExtension.Lengths;

            // Door and balcony metrics such as ExternalDouble or SharedOwnershipBalconies resolve
            // here, because they appear in QuantityMetrics.
            if (QuantityMetrics.Contains(ModularParameter))
                return UnitsEnumExtension.Quantities;

            if (VolumeMetrics.Contains(ModularParameter))
                return UnitsEnumExtension.Volumes;

            // The fallback is a new dictionary on every call, holding only UnitsEnum.empty with
            // factor 0. The result is therefore never null, and callers can spot an unmatched
            // metric by that single key. FeasibilityMetricType.Unknown, absent from every list,
            // ends here.
            return new Dictionary<UnitsEnum, float>()
            {
                {UnitsEnum.empty, 0.0F}
            };
        }

        /// <summary>
        /// Define what modular metric type matching to a particular unit
        /// </summary>
        /// <param name="unitEnum">Units</param>
        /// <returns></returns>
        public static IReadOnlyList<FeasibilityMetricType> AllowedMetrics(this UnitsEnum unitEnum)
        {
            // Unit tables are checked in the same order as in AllowedUnits. A unit key present in
            // more than one table would resolve to the first, so areas take priority over lengths,
            // quantities and volumes.
            if (UnitsEnumExtension.Areas.ContainsKey(unitEnum))
                return FeasibilityMetricTypeExtension.AreaMetrics;

            // The shared static list itself is returned, not a copy, so every caller gets the same
            // object.
            if (UnitsEnumExtension.Lengths.ContainsKey(unitEnum))
                return FeasibilityMetricTypeExtension.LengthMetrics;

            // Quantity units map to QuantityMetrics as a whole, which mixes stair flight, door,
            // balcony, lift, riser and hatch counts.
            if (UnitsEnumExtension.Quantities.ContainsKey(unitEnum))
                return FeasibilityMetricTypeExtension.QuantityMetrics;

            if (UnitsEnumExtension.Volumes.ContainsKey(unitEnum))
                return FeasibilityMetricTypeExtension.VolumeMetrics;

            // A unit missing from all four tables gets a new one-element list holding Unknown,
            // rather than an empty list or null.
            return new List<FeasibilityMetricType>()
            {
                FeasibilityMetricType.Unknown
            };
        }
    }
}
