/*
 * Classifies modular metrics into measurement kinds and converts modular input lengths to meters.
 * Static lists name which ModularMetricType values count as lengths, areas, volumes, quantities or
 * weights, and narrower lists pick out horizontal areas, area schedules, and pod, flat and
 * hospital unit types. ProduceFromType pairs one kind list with the matching unit table from
 * UnitsEnumExtension, and GetMetricTypeFromBuildingMetric goes the other way, from one metric to
 * its kind. ConvertFloorSpaceType turns a floor space type into a count metric held in
 * QuantityMetrics. ModularParameters is declared last and built from the four non-empty kind
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Building.Modular;
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.Cost
{
    /// <summary>
    ///     Holds list of all possible metrics which can be perfomed during Modular Data Processing.
    /// </summary>
    public static class ModularMetricTypeExtension
    {
        /// <summary>
        /// The returned set shares the static list and unit table instances rather than copying
        /// them. Any MetricType other than the five handled here, such as Unknown, yields null, so
        /// callers must check the result. Weights yields a set with an empty metric list.
        /// </summary>
        public static ModularUnitsSet ProduceFromType(MetricType type)
        {
            switch (type)
            {
                case MetricType.Length:
                    return new ModularUnitsSet { Type = type, Metrics = LengthMetrics, Units = UnitsEnumExtension.Lengths };
                case MetricType.Area:
                    return new ModularUnitsSet { Type = type, Metrics = AreaMetrics, Units = UnitsEnumExtension.Areas };
                case MetricType.Volume:
                    return new ModularUnitsSet { Type = type, Metrics = VolumeMetrics, Units = UnitsEnumExtension.Volumes };
                case MetricType.Quantities:
                    return new ModularUnitsSet { Type = type, Metrics = QuantityMetrics, Units = UnitsEnumExtension.Quantities };
                case MetricType.Weights:
                    return new ModularUnitsSet { Type = type, Metrics = WeightMetrics, Units = UnitsEnumExtension.Weights };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Tests the lists in the order length, area, volume, quantity and returns the kind of the
        /// first list that holds the value. WeightMetrics is not consulted, so Weights is never
        /// returned. Each Contains is a linear scan. Example: CoreWallsConcrete is absent from the
        /// length and area lists and found in VolumeMetrics, giving Volume. A value in none of the
        /// four lists gives Unknown.
        /// </summary>
        public static MetricType GetMetricTypeFromBuildingMetric(ModularMetricType ModularParameter)
        {
            if (LengthMetrics.Contains(ModularParameter))
                return MetricType.Length;

            if (AreaMetrics.Contains(ModularParameter))
                return MetricType.Area;

            if (VolumeMetrics.Contains(ModularParameter))
                return MetricType.Volume;

            if (QuantityMetrics.Contains(ModularParameter))
                return MetricType.Quantities;

            return MetricType.Unknown;
        }

        /// <summary>
        /// Maps each of the twelve apartment and hospital space types to the metric of the same
        /// kind, so every mapped result is in FlatTypes or HospitalUnitTypes and therefore in
        /// QuantityMetrics. For example, TwoBedApartment gives TwoBedroomFlats, which
        /// GetMetricTypeFromBuildingMetric classifies as Quantities. Any other space type gives
        /// Unknown.
        /// </summary>
        public static ModularMetricType ConvertFloorSpaceType(FloorSpaceType type)
        {
            switch (type)
            {
                case FloorSpaceType.OneBedApartment:
                    return ModularMetricType.OneBedroomFlats;
                case FloorSpaceType.TwoBedApartment:
                    return ModularMetricType.TwoBedroomFlats;
                case FloorSpaceType.ThreeBedApartment:
                    return ModularMetricType.ThreeBedroomFlats;
                case FloorSpaceType.StudioBedApartment:
                    return ModularMetricType.StudioFlats;
                case FloorSpaceType.Room1CU:
                    return ModularMetricType.Room1CU;
                case FloorSpaceType.Room1P:
                    return ModularMetricType.Room1P;
                case FloorSpaceType.Room2P:
                    return ModularMetricType.Room2P;
                case FloorSpaceType.CommonRoom:
                    return ModularMetricType.CommonRoom;
                case FloorSpaceType.DiagnosticUnit:
                    return ModularMetricType.DiagnosticUnit;
                case FloorSpaceType.SurgeryUnit:
                    return ModularMetricType.SurgeryUnit;
                case FloorSpaceType.Laboratory:
                    return ModularMetricType.Laboratory;
                case FloorSpaceType.PetUnit:
                    return ModularMetricType.PetUnit;
                default:
                    return ModularMetricType.Unknown;
            }
        }

        /// <summary>
        /// Scales the length fields in place and returns the same instance, so the caller's object
        /// changes too. Null comes back as null, and data whose UnitType is already meters is
        /// untouched. The factor comes from UnitsEnumExtension.Lengths, and a UnitType missing from
        /// that table makes the indexer throw. With a factor of 0.001, a ThicknessExternalWalls of
        /// 300 becomes 0.3.
        /// </summary>
        public static ModularUnitData ConvertToMeters(this ModularUnitData unitData)
        {
            if (unitData != null && unitData.UnitType != UnitsEnum.m)
            {
                var coef = UnitsEnumExtension.Lengths[unitData.UnitType];

                // Only length fields are scaled; GroundFloorsNumber is a count, and it and the
                // name strings are left as they are.
                unitData.ThicknessExternalWalls = coef * unitData.ThicknessExternalWalls;
                unitData.ThicknessInternalWalls = coef * unitData.ThicknessInternalWalls;
                unitData.ThicknessCoreWalls = coef * unitData.ThicknessCoreWalls;
                unitData.WindowsHeight = coef * unitData.WindowsHeight;
                unitData.BalconeyWindowsHeight = coef * unitData.BalconeyWindowsHeight;
                unitData.TransferStructureThickness = coef * unitData.TransferStructureThickness;
                unitData.StairLandingWidth = coef * unitData.StairLandingWidth;
                unitData.StairLandingLength = coef * unitData.StairLandingLength;
                unitData.ThicknessCoreSlab = coef * unitData.ThicknessCoreSlab;
                unitData.BasementLevelHeight = coef * unitData.BasementLevelHeight;
                unitData.GroundLevelHeight = coef * unitData.GroundLevelHeight;
                unitData.ParapetHeight = coef * unitData.ParapetHeight;

                // PresetProperty may be null; when it is present, only its two float height fields
                // are scaled.
                if (unitData.PresetProperty != null)
                {
                    unitData.PresetProperty.RailingHeight = coef * unitData.PresetProperty.RailingHeight;
                    unitData.PresetProperty.Height = coef * unitData.PresetProperty.Height;
                }
            }

            return unitData;
        }        
        
        /// <summary>
        /// Every entry here is also in AreaMetrics. The nine area metrics left out are wall, facade
        /// and glazing areas and the wall, column and stair formwork, such as CoreWallArea,
        /// TotalGlazingArea and StairSlabFormwork.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> HorizontalAreaMetrics = new List<ModularMetricType>
        {
            ModularMetricType.SiteArea,
            ModularMetricType.BuildingFootprint,
            ModularMetricType.TransferStructureSoffit,
            ModularMetricType.CorridorFloorArea,
            ModularMetricType.CoreFloorArea,
            ModularMetricType.NIA,
            ModularMetricType.GIA,
            ModularMetricType.GEA,
            ModularMetricType.CommRetailArea,
            ModularMetricType.ParkingArea,
            ModularMetricType.PlantBOHArea,
            ModularMetricType.CirculationArea,
            ModularMetricType.CirculationFloorArea,
            ModularMetricType.LandscapeArea,
            ModularMetricType.CoreSlabsFormwork,
            ModularMetricType.StudioFlatsTotalNIA,
            ModularMetricType.OneBedroomFlatsTotalNIA,
            ModularMetricType.TwoBedroomFlatsTotalNIA,
            ModularMetricType.ThreeBedroomFlatsTotalNIA,
            ModularMetricType.CommercialArea,
            ModularMetricType.RetailArea,
            ModularMetricType.StorageArea,
            ModularMetricType.UtilityArea,
            ModularMetricType.SocialAmenityArea,
            ModularMetricType.RoofArea
        };

        /// <summary>
        /// Supplies the Area result of GetMetricTypeFromBuildingMetric and the Area set of
        /// ProduceFromType. It has 34 entries and shares none with the other kind lists, so the
        /// check order there changes no result.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> AreaMetrics = new List<ModularMetricType>
        {
            ModularMetricType.SiteArea,
            ModularMetricType.BuildingFootprint,
            ModularMetricType.TransferStructureSoffit,
            ModularMetricType.CoreWallsFormwork,
            ModularMetricType.PodiumColumnsFormwork,
            ModularMetricType.FacadeArea,
            ModularMetricType.CorridorInternalWallArea,
            ModularMetricType.CorridorFloorArea,
            ModularMetricType.CoreWallArea,
            ModularMetricType.CoreFloorArea,
            ModularMetricType.StairSlabFormwork,
            ModularMetricType.CorridorExternalWallArea,
            ModularMetricType.TotalGlazingArea,
            ModularMetricType.NIA,
            ModularMetricType.GIA,
            ModularMetricType.GEA,
            ModularMetricType.CommRetailArea,
            ModularMetricType.ParkingArea,
            ModularMetricType.PlantBOHArea,
            ModularMetricType.CirculationArea,
            ModularMetricType.CirculationWallsArea,
            ModularMetricType.CirculationFloorArea,
            ModularMetricType.LandscapeArea,
            ModularMetricType.CoreSlabsFormwork,
            ModularMetricType.StudioFlatsTotalNIA,
            ModularMetricType.OneBedroomFlatsTotalNIA,
            ModularMetricType.TwoBedroomFlatsTotalNIA,
            ModularMetricType.ThreeBedroomFlatsTotalNIA,
            ModularMetricType.CommercialArea,
            ModularMetricType.RetailArea,
            ModularMetricType.StorageArea,
            ModularMetricType.UtilityArea,
            ModularMetricType.SocialAmenityArea,
            ModularMetricType.RoofArea
        };

        /// <summary>
        /// Five concrete volumes. A metric added both here and to the length or area list would be
        /// classified by that earlier-checked list instead.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> VolumeMetrics = new List<ModularMetricType>
        {
            ModularMetricType.TransferStructureConcrete,
            ModularMetricType.CoreWallsConcrete,
            ModularMetricType.PodiumColumnsConcrete,
            ModularMetricType.CoreSlabsConcrete,
            ModularMetricType.StairSlabConcrete
        };

        /// <summary>
        /// Mixes perimeters, lengths and heights; all are classified as Length and paired with
        /// UnitsEnumExtension.Lengths.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> LengthMetrics = new List<ModularMetricType>
        {
            ModularMetricType.CorridorPerimeter,
            ModularMetricType.CorePerimeter,
            ModularMetricType.FloorToFloorAverageHeight,
            ModularMetricType.FloorToFloorGroundFloorHeight,
            ModularMetricType.CirculationWallsPerimeter,
            ModularMetricType.ParapetLength,
            ModularMetricType.FloorPerimeter,
            ModularMetricType.SitePerimeter,
            ModularMetricType.LevelHeight
        };

        /// <summary>
        /// Counts of doors, modules, flats, floors, cores, lifts, stairs and hospital units: 30
        /// entries in all, including every entry of PodTypes, FlatTypes and HospitalUnitTypes.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> QuantityMetrics = new List<ModularMetricType>
        {
            ModularMetricType.InternalDoorsNumber,
            ModularMetricType.CoreRiserDoorsNumber,
            ModularMetricType.CommunalAndLandlordDoorsNumber,
            ModularMetricType.ApartmentRiserAccessHatchesNumber,
            ModularMetricType.Type1ModulesNumber,
            ModularMetricType.Type2ModulesNumber,
            ModularMetricType.Type3ModulesNumber,
            ModularMetricType.TotalFlats,
            ModularMetricType.FloorsNumber,
            ModularMetricType.CoresNumber,
            ModularMetricType.BalconiesNumber,
            ModularMetricType.StudioFlats,
            ModularMetricType.OneBedroomFlats,
            ModularMetricType.TwoBedroomFlats,
            ModularMetricType.ThreeBedroomFlats,
            ModularMetricType.LiftsNumber,
            ModularMetricType.LiftLobbyAreasNumber,
            ModularMetricType.BlocksNumber,
            ModularMetricType.Type4ModulesNumber,
            ModularMetricType.Type5ModulesNumber,
            ModularMetricType.Type6ModulesNumber,
            ModularMetricType.StairsNumber,
            ModularMetricType.Room1CU,
            ModularMetricType.Room1P,
            ModularMetricType.Room2P,
            ModularMetricType.CommonRoom,
            ModularMetricType.DiagnosticUnit,
            ModularMetricType.SurgeryUnit,
            ModularMetricType.Laboratory,
            ModularMetricType.PetUnit
        };

        /// <summary>
        /// Empty, so the set ProduceFromType builds for Weights lists no metrics; ModularParameters
        /// does not draw on this list.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> WeightMetrics = new List<ModularMetricType>();

        /// <summary>
        /// The six module-type counts, each also in QuantityMetrics.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> PodTypes = new List<ModularMetricType>
        {
            ModularMetricType.Type1ModulesNumber,
            ModularMetricType.Type2ModulesNumber,
            ModularMetricType.Type3ModulesNumber,
            ModularMetricType.Type4ModulesNumber,
            ModularMetricType.Type5ModulesNumber,
            ModularMetricType.Type6ModulesNumber
        };

        /// <summary>
        /// The four flat counts that ConvertFloorSpaceType yields for apartment space types.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> FlatTypes = new List<ModularMetricType>
        {
            ModularMetricType.StudioFlats,
            ModularMetricType.OneBedroomFlats,
            ModularMetricType.TwoBedroomFlats,
            ModularMetricType.ThreeBedroomFlats
        };

        /// <summary>
        /// The eight hospital unit counts that ConvertFloorSpaceType yields for the remaining
        /// mapped space types.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> HospitalUnitTypes = new List<ModularMetricType>
        {
            ModularMetricType.Room1CU,
            ModularMetricType.Room1P,
            ModularMetricType.Room2P,
            ModularMetricType.CommonRoom,
            ModularMetricType.DiagnosticUnit,
            ModularMetricType.SurgeryUnit,
            ModularMetricType.Laboratory,
            ModularMetricType.PetUnit
        };

        /// <summary>
        /// Thirteen area metrics, all also in HorizontalAreaMetrics and AreaMetrics.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> AreaSchedules = new List<ModularMetricType>
        {
            ModularMetricType.NIA,
            ModularMetricType.GIA,
            ModularMetricType.GEA,
            ModularMetricType.CommRetailArea,
            ModularMetricType.ParkingArea,
            ModularMetricType.PlantBOHArea,
            ModularMetricType.CirculationArea,
            ModularMetricType.CommercialArea,
            ModularMetricType.RetailArea,
            ModularMetricType.StorageArea,
            ModularMetricType.UtilityArea,
            ModularMetricType.SocialAmenityArea,
            ModularMetricType.RoofArea
        };

        /// <summary>
        /// Static initializers run in textual order, so this must stay below the four lists it
        /// reads. Moved above them, Concat would receive null and type initialization would fail.
        /// The result is a separate list of 78 entries: 34 area, 5 volume, 9 length and 30 quantity
        /// metrics, in that order. Reassigning one of the source fields later does not change it.
        /// </summary>
        public static IReadOnlyList<ModularMetricType> ModularParameters = new List<ModularMetricType>(AreaMetrics
            .Concat(VolumeMetrics).Concat(LengthMetrics).Concat(QuantityMetrics));
    }
}
