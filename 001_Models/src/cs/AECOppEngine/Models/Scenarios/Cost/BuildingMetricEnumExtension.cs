/*
 * Classifies building metrics into measurement families, maps each family to its unit dictionary,
 * and lists enum values for category pickers. Seven static metric lists (area, length, volume,
 * quantity, multiply, weight, user) are what AllowedUnits, ProduceFromType and
 * GetMetricTypeFromBuildingMetric all consult, so adding a metric to one list changes the units
 * and type reported for it by all three. The Produce*Categories methods enumerate an enum without
 * its Unknown member. The small switch methods translate building and floor-space types into
 * UniClass and BuildingMetric values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Building;
using Models.Building.Modular;
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.Cost
{
    public static class BuildingMetricExtension
    {
        /// <summary>
        /// Returns the unit dictionary of the first list that contains the metric, testing area,
        /// length, volume, quantity, multiply, weight, then user. For example,
        /// GrossInternalFloorArea yields UnitsEnumExtension.Areas and TotalCost yields Multiplies.
        /// Each test is a linear Contains scan. The lists below share no metrics, so the order only
        /// matters if a metric is later put in two lists, and it differs from the order used by
        /// GetMetricTypeFromBuildingMetric.
        /// </summary>
        public static IReadOnlyDictionary<UnitsEnum, float> AllowedUnits(this BuildingMetric buildingMetrics)
        {
            if (AreaMetrics.Contains(buildingMetrics))
            {
                return UnitsEnumExtension.Areas;
            }
            if (LengthMetrics.Contains(buildingMetrics))
            {
                return UnitsEnumExtension.Lengths;
            }
            if (VolumeMetrics.Contains(buildingMetrics))
            {
                return UnitsEnumExtension.Volumes;
            }
            if (QuantityMetrics.Contains(buildingMetrics))
            {
                return UnitsEnumExtension.Quantities;
            }
            if (MultiplyMetrics.Contains(buildingMetrics))
            {
                return UnitsEnumExtension.Multiplies;
            }
            if (WeightMetrics.Contains(buildingMetrics))
            {
                return UnitsEnumExtension.Weights;
            }

            if (UserMetrics.Contains(buildingMetrics))
            {
                return UnitsEnumExtension.AllUnits;
            }
            // Metrics in none of the lists, such as Unknown, get a new single-entry dictionary
            // mapping UnitsEnum.empty to 0 rather than null.
            return new Dictionary<UnitsEnum, float>(){{UnitsEnum.empty, 0}};
        }

        /// <summary>
        /// Residential and ModularResidential both map to D8; any building type without a case,
        /// including Unknown, falls to UniClass.Unknown.
        /// </summary>
        public static UniClass GetUniClassByBuildingType(this BuildingType currentType)
        {
            switch (currentType)
            {
                case BuildingType.CarParking: return UniClass.D1;
                case BuildingType.Office: return UniClass.D3;
                case BuildingType.Residential: return UniClass.D8;
                case BuildingType.ModularResidential: return UniClass.D8;
                default: return UniClass.Unknown;
            }
        }


        /// <summary>
        /// Bundles a MetricType with its metric list and unit dictionary; Metrics is assigned the
        /// shared static list itself. The pairs match AllowedUnits, so for each metric in a
        /// non-Unknown set, AllowedUnits returns the same Units dictionary.
        /// </summary>
        public static MetricUnitSet ProduceFromType(MetricType type)
        {
            switch (type)
            {
                case MetricType.Length: return new MetricUnitSet() {Type = type, Metrics = LengthMetrics, Units = UnitsEnumExtension.Lengths};
                case MetricType.Area: return new MetricUnitSet() {Type = type, Metrics = AreaMetrics, Units = UnitsEnumExtension.Areas}; 
                case MetricType.Volume: return new MetricUnitSet() {Type = type, Metrics = VolumeMetrics, Units = UnitsEnumExtension.Volumes}; 
                case MetricType.Weights: return new MetricUnitSet(){Type = type, Metrics = WeightMetrics, Units = UnitsEnumExtension.Weights}; 
                case MetricType.Quantities: return new MetricUnitSet(){Type = type, Metrics = QuantityMetrics, Units = UnitsEnumExtension.Quantities}; 
                case MetricType.Multiplies: return new MetricUnitSet(){Type = type, Metrics = MultiplyMetrics, Units = UnitsEnumExtension.Multiplies};
                // Unknown gets fresh one-element collections on each call: only
                // BuildingMetric.Unknown, and the same empty-unit-to-0 mapping that AllowedUnits
                // falls back to.
                case MetricType.Unknown: return new MetricUnitSet() {Type = type, Metrics = new List<BuildingMetric>() {BuildingMetric.Unknown}, Units = new Dictionary<UnitsEnum, float>() {{UnitsEnum.empty, 0}}};
                case MetricType.User: return new MetricUnitSet() {Type = type, Metrics = UserMetrics, Units = UnitsEnumExtension.AllUnits};
                // Any MetricType value not listed above returns null, so callers must null-check.
                default: return null;
            }
        }

        /// <summary>
        /// Inverse of the lists used by ProduceFromType: it returns the type whose list contains
        /// the metric, checking length, area, volume, weight, quantity, multiply and user in that
        /// order, and otherwise returns Unknown. For example, OneBedroomFlats is in QuantityMetrics
        /// and gives Quantities, and SteelStructureTotalWeight gives Weights.
        /// </summary>
        public static MetricType GetMetricTypeFromBuildingMetric(BuildingMetric buildingMetric)
        {
            if (LengthMetrics.Contains(buildingMetric))
            {
                return MetricType.Length;
            }
            if (AreaMetrics.Contains(buildingMetric))
            {
                return MetricType.Area;
            }
            if (VolumeMetrics.Contains(buildingMetric))
            {
                return MetricType.Volume;
            }
            if (WeightMetrics.Contains(buildingMetric))
            {
                return MetricType.Weights;
            }
            if (QuantityMetrics.Contains(buildingMetric))
            {
                return MetricType.Quantities;
            }
            if (MultiplyMetrics.Contains(buildingMetric))
            {
                return MetricType.Multiplies;
            }
            if (UserMetrics.Contains(buildingMetric))
            {
                return MetricType.User;
            }
            return MetricType.Unknown;
        }

        /// <summary>
        /// Collects every UniClass value except Unknown, in the ascending underlying-value order
        /// that Enum.GetValues returns.
        /// </summary>
        public static List<UniClass> ProduceUniClassCategories()
        {
            var categories = new List<UniClass>();
            foreach (var buildingMetric in (UniClass[])Enum.GetValues(typeof(UniClass)))
            {
                if (buildingMetric != UniClass.Unknown)
                {
                    categories.Add(buildingMetric);
                }
            }

            // If the enum holds nothing but Unknown, the list is empty and null is returned
            // instead of an empty list.
            if (categories.Count < 1)
            {
                categories = null;
            }
            return categories;
        }

        /// <summary>
        /// Same pattern as ProduceUniClassCategories, applied to BuildingType: all values except
        /// Unknown, or null when none remain.
        /// </summary>
        public static List<BuildingType> ProduceBuildingTypeCategories()
        {
            var categories = new List<BuildingType>();
            foreach (var buildingMetric in (BuildingType[])Enum.GetValues(typeof(BuildingType)))
            {
                if (buildingMetric != BuildingType.Unknown)
                {
                    categories.Add(buildingMetric);
                }
            }

            if (categories.Count < 1)
            {
                categories = null;
            }
            return categories;
        }

        /// <summary>
        /// Same pattern for GroupElementsEnum: all values except Unknown, or null when none remain.
        /// </summary>
        public static List<GroupElementsEnum> ProduceGroupElementsEnumCategories()
        {
            var categories = new List<GroupElementsEnum>();
            foreach (var buildingMetric in (GroupElementsEnum[])Enum.GetValues(typeof(GroupElementsEnum)))
            {
                if (buildingMetric != GroupElementsEnum.Unknown)
                {
                    categories.Add(buildingMetric);
                }
            }

            if (categories.Count < 1)
            {
                categories = null;
            }
            return categories;
        }

        /// <summary>
        /// Maps the four apartment floor-space types to their flat-count metrics, all of which sit
        /// in QuantityMetrics; any other floor-space type gives BuildingMetric.Unknown.
        /// </summary>
        public static BuildingMetric ConvertFloorSpaceType(FloorSpaceType type)
        {
            switch (type)
            {
                case FloorSpaceType.OneBedApartment:return BuildingMetric.OneBedroomFlats;
                case FloorSpaceType.TwoBedApartment:return BuildingMetric.TwoBedroomFlats;
                case FloorSpaceType.ThreeBedApartment:return BuildingMetric.ThreeBedroomFlats;
                case FloorSpaceType.StudioBedApartment: return BuildingMetric.StudioFlats;
                default: return BuildingMetric.Unknown;
            }
        }

        /// <summary>
        /// A subset of AreaMetrics holding the site, level, floor and apartment areas, without the
        /// facade, wall, finish, frame, lowest-floor and supported-wall areas. No method here reads
        /// it, so it does not affect AllowedUnits or GetMetricTypeFromBuildingMetric.
        /// </summary>
        public static IReadOnlyList<BuildingMetric> HorizontalAreaMetrics = new List<BuildingMetric>
        {
            BuildingMetric.SiteArea,
            BuildingMetric.LevelArea,
            BuildingMetric.GrossExternalFloorArea,
            BuildingMetric.GrossInternalFloorAreaHotelsUpEightStories,
            BuildingMetric.GrossInternalFloorAreaHotelsMoreEightStories,
            BuildingMetric.GrossInternalFloorArea,
            BuildingMetric.NetFloorArea,
            BuildingMetric.NetRoomArea,
            BuildingMetric.UpperFloorsGIFA,
            BuildingMetric.RoofGIFA,
            BuildingMetric.TotalApartmentsArea,
            BuildingMetric.DemolishedGIFA
        };

        /// <summary>
        /// Membership here makes AllowedUnits return UnitsEnumExtension.Areas and
        /// GetMetricTypeFromBuildingMetric return Area.
        /// </summary>
        public static IReadOnlyList<BuildingMetric> AreaMetrics = new List<BuildingMetric>
        {
            BuildingMetric.SiteArea,
            BuildingMetric.LevelArea,
            BuildingMetric.GrossExternalFloorArea,
            BuildingMetric.GrossInternalFloorAreaHotelsUpEightStories,
            BuildingMetric.GrossInternalFloorAreaHotelsMoreEightStories,
            BuildingMetric.GrossInternalFloorArea,
            BuildingMetric.NetFloorArea,
            BuildingMetric.NetRoomArea,
            BuildingMetric.FacadeGrossArea,
            BuildingMetric.TheLowestFloorGIFA,
            BuildingMetric.FrameGIFA,
            BuildingMetric.UpperFloorsGIFA,
            BuildingMetric.RoofGIFA,
            BuildingMetric.ExternalWallsArea,
            BuildingMetric.WindowsAndExternalDoorsArea,
            BuildingMetric.InternalWallsAndPartitionsArea,
            BuildingMetric.WallFinishesArea,
            BuildingMetric.FloorFinishesArea,
            BuildingMetric.CeilingFinishesArea,
            BuildingMetric.TotalApartmentsArea,
            BuildingMetric.DemolishedGIFA,
            BuildingMetric.SupportedWallsArea
        };

        public static IReadOnlyList<BuildingMetric> VolumeMetrics = new List<BuildingMetric>
        {
            BuildingMetric.BuildingVolume,
        };

        public static IReadOnlyList<BuildingMetric> LengthMetrics = new List<BuildingMetric>
        {
            BuildingMetric.FacadeGrossPerimeter,
        };

        /// <summary>
        /// Count-type metrics such as persons, cars, flats by bedroom count, levels and pod counts.
        /// AdditionalCost is classed here, so it takes quantity units rather than the multiply
        /// units that TotalCost gets.
        /// </summary>
        public static IReadOnlyList<BuildingMetric> QuantityMetrics = new List<BuildingMetric>
        {
            BuildingMetric.Quantities,
            BuildingMetric.Persons,
            BuildingMetric.Cars,
            BuildingMetric.StudioFlats,
            BuildingMetric.OneBedroomFlats,
            BuildingMetric.TwoBedroomFlats,
            BuildingMetric.ThreeBedroomFlats,
            BuildingMetric.FourBedroomFlats,
            BuildingMetric.FiveBedroomFlats,
            BuildingMetric.SixBedroomFlats,
            BuildingMetric.TotalFlats,
            BuildingMetric.Levels,
            BuildingMetric.StairsAndRamps,
            BuildingMetric.InternalDoors,
            BuildingMetric.LiftAndConveyorInstallations,
            BuildingMetric.PodNumbersUnknownType,
            BuildingMetric.PodNumbersType1,
            BuildingMetric.PodNumbersType2,
            BuildingMetric.PodNumbersType3,
            BuildingMetric.PodNumbersType4,
            BuildingMetric.PodNumbersType5,
            BuildingMetric.PodNumbersType6,
            BuildingMetric.AdditionalCost,
        };

        /// <summary>
        /// Every entry here also appears in QuantityMetrics; because the classifying methods never
        /// check this list, pod metrics report the Quantities family.
        /// </summary>
        public static IReadOnlyList<BuildingMetric> PodTypes = new List<BuildingMetric>
        {
            BuildingMetric.PodNumbersUnknownType,
            BuildingMetric.PodNumbersType1,
            BuildingMetric.PodNumbersType2,
            BuildingMetric.PodNumbersType3,
            BuildingMetric.PodNumbersType4,
            BuildingMetric.PodNumbersType5,
            BuildingMetric.PodNumbersType6,
        };
        /// <summary>
        /// TotalCost is the only metric in the multiply family.
        /// </summary>
        public static IReadOnlyList<BuildingMetric> MultiplyMetrics = new List<BuildingMetric>
        {
            BuildingMetric.TotalCost
        };

        public static IReadOnlyList<BuildingMetric> WeightMetrics = new List<BuildingMetric>
        {
            BuildingMetric.SteelStructureTotalWeight
        };

        /// <summary>
        /// UserSpecified is the only user metric, and AllowedUnits gives it
        /// UnitsEnumExtension.AllUnits.
        /// </summary>
        public static IReadOnlyList<BuildingMetric> UserMetrics = new List<BuildingMetric>
        {
            BuildingMetric.UserSpecified
        };

    }


}
