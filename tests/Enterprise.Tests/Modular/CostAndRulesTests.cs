/*
 * Tests the lookup tables and conversions of the modular and cost models: metric types mapped to
 * units and metrics, unit data scaled to metres, cost amounts converted between units, cost rule
 * factories, massing constant timestamps and copies, and configs turned into view models.
 */
using System.Collections.Generic;
using System.Linq;
using Models.Building.Modular;
using Models.Feasibility;
using Models.FloorPlan;
using Models.Rules;
using Models.Scenarios.ArchitecturalData;
using Models.Scenarios.Cost;
using Xunit;

namespace Enterprise.Tests.Modular
{
    public class CostAndRulesTests
    {
        [Fact]
        public void MetricTypesGiveTheirUnitsAndMetrics()
        {
            // ProduceFromType returns the shared Volumes table itself, not a copy, and Energy has
            // no entry, so it gives null.
            var volumes = ModularMetricTypeExtension.ProduceFromType(MetricType.Volume);
            Assert.Same(UnitsEnumExtension.Volumes, volumes.Units);
            Assert.Contains(ModularMetricType.CoreWallsConcrete, volumes.Metrics);
            Assert.Null(ModularMetricTypeExtension.ProduceFromType(MetricType.Energy));
            Assert.Equal(MetricType.Length, ModularMetricTypeExtension.GetMetricTypeFromBuildingMetric(ModularMetricType.ParapetLength));
            Assert.Equal(ModularMetricType.TwoBedroomFlats, ModularMetricTypeExtension.ConvertFloorSpaceType(FloorSpaceType.TwoBedApartment));

            Assert.Same(UnitsEnumExtension.Areas, BuildingMetric.NetFloorArea.AllowedUnits());
            Assert.Equal(MetricType.Quantities, BuildingMetricExtension.GetMetricTypeFromBuildingMetric(BuildingMetric.TotalFlats));
            // An unknown building metric allows only the empty unit.
            Assert.Equal(UnitsEnum.empty, BuildingMetric.Unknown.AllowedUnits().Single().Key);

            Assert.Same(UnitsEnumExtension.Lengths, FeasibilityMetricType.TotalLengthOfPartyWallsOfUnits.AllowedUnits());
            // ft2 allows the shared area metric list, and kg allows only Unknown.
            Assert.Same(FeasibilityMetricTypeExtension.AreaMetrics, UnitsEnum.ft2.AllowedMetrics());
            Assert.Equal(new[] { FeasibilityMetricType.Unknown }, UnitsEnum.kg.AllowedMetrics());
        }

        [Fact]
        public void ConvertToMetersScalesLengthsOfUnitData()
        {
            // Millimetre values are set so that ConvertToMeters divides each by 1000: 300 → 0.3,
            // 1100 → 1.1, 3000 → 3.0.
            var data = ModularUnitData.GetModularUnitData();
            data.UnitType = UnitsEnum.mm;
            data.ThicknessExternalWalls = 300;
            data.ParapetHeight = 1100;
            data.PresetProperty.Height = 3000;

            data.ConvertToMeters();

            Assert.Equal(0.3, data.ThicknessExternalWalls, 6);
            Assert.Equal(1.1, data.ParapetHeight, 6);
            Assert.Equal(3.0, data.PresetProperty.Height, 4);
            // The conversion leaves the default assemblies in place.
            Assert.NotNull(data.Assemblies.CorridorAssemblies);
        }

        [Fact]
        public void GetAmountConvertsBetweenUnitsOfOneKind()
        {
            // 2 per m² becomes about 0.186 per ft², since one ft² is about 0.0929 m².
            var area = UnitsEnumExtension.GetAmount(new UnitCost { CostPerUnit = 2m, Unit = UnitsEnum.m2 }, new UnitCost { Unit = UnitsEnum.ft2 });
            // 250 per cm becomes 25000 per m, a factor of 100.
            var length = UnitsEnumExtension.GetAmount(new UnitCost { CostPerUnit = 250m, Unit = UnitsEnum.cm }, new UnitCost { Unit = UnitsEnum.m });
            // With an empty source unit, the cost passes through unchanged.
            var unknown = UnitsEnumExtension.GetAmount(new UnitCost { CostPerUnit = 7m, Unit = UnitsEnum.empty }, new UnitCost { Unit = UnitsEnum.m });
            // Going from a count to a percent divides by 100, so 3 becomes 0.03.
            var share = UnitsEnumExtension.GetAmount(new UnitCost { CostPerUnit = 3m, Unit = UnitsEnum.nr }, new UnitCost { Unit = UnitsEnum.pct });

            Assert.Equal(0.186, (double)area, 3);
            Assert.Equal(25000.0, (double)length, 2);
            Assert.Equal(7m, unknown);
            Assert.Equal(0.03, (double)share, 5);
        }

        [Fact]
        public void CostRulesNameTheirOperation()
        {
            var percents = BaseRule.PercentsRule(12.5f, new List<string> { "Walls", "Slabs" });
            var lift = BaseRule.LiftStopsNumberRule("L1");
            // Each factory sets its operation type; ElementRuleWithPercent puts its single element
            // into FromElements.
            var element = BaseRule.ElementRuleWithPercent("Roof", 5f);

            Assert.Equal(OperationType.Percents, percents.Operation);
            Assert.Equal(new[] { "Walls", "Slabs" }, percents.FromElements);
            Assert.Equal(OperationType.BasedOnLiftStopsNumber, lift.Operation);
            Assert.Equal("L1", lift.LiftMark);
            Assert.Equal(OperationType.BasedOnElementWithPercent, element.Operation);
            Assert.Equal(new[] { "Roof" }, element.FromElements);
        }

        [Fact]
        public void MassingConstantsStampCopyAndKeepUnchangedStamps()
        {
            var constants = MassingConstants.GetDefault();
            constants.UnitTypes.Add(new UnitMassingConstant { Id = "u1", DisplayName = "1 bed", Color = "#f00", AreaType = "resi", Type = "1b" });
            // The null entry checks that stamping removes missing unit types.
            constants.UnitTypes.Add(null);
            constants.AreaCategories.Add(new AreaMassingConstant { Id = "retail", DisplayName = "Retail" });

            // Stamping sets created 100 and updated 200 on unit types and area categories and
            // removes null entries; a null constants object returns false.
            Assert.True(MassingConstants.UpdateTimeStamp(constants, 100, 200));
            Assert.False(MassingConstants.UpdateTimeStamp(null, 1, 2));
            Assert.Single(constants.UnitTypes);
            Assert.Equal(200, constants.AreaCategories[0].UpdatedAt);

            // The copy's unit type is separate, so changing its CreatedAt leaves the original at
            // 100.
            var copy = constants.DeepCopy();
            copy.UnitTypes[0].CreatedAt = 5;
            Assert.Equal(100, constants.UnitTypes[0].CreatedAt);

            var edited = copy.UnitTypes[0].DeepCopy();
            // When the edited entry matches the stored one apart from stamps, FixTimeStamp returns
            // true and copies the stored CreatedAt (100) over the copied 5.
            Assert.True(MassingConstants.FixTimeStamp(edited, constants.UnitTypes[0]));
            Assert.Equal(100, edited.CreatedAt);
            edited.Color = "#0f0";
            // After the colour changes, the entries no longer match and FixTimeStamp returns
            // false.
            Assert.False(MassingConstants.FixTimeStamp(edited, copy.UnitTypes[0]));

            // With no Type set, FixType fills it from Id.
            constants.AreaCategories[0].FixType();
            Assert.Equal("retail", constants.AreaCategories[0].Type);
        }

        [Fact]
        public void PackAndConceptConfigsConvertToViewModels()
        {
            var pack = new ModularPackConfig { Prefix = "mod", DefaultRotationStep = 15, CheckingBlockContours = new CheckingBlockContours { GapForSeparation = 0.2 } };
            var packVm = new DefaultEnvironmentalVariablesViewModel(pack);
            Assert.Equal("mod", packVm.Prefix);
            Assert.Equal(15, packVm.DefaultRotationStep);
            Assert.Equal(0.2, packVm.CheckingBlockContours.GapForSeparation);

            var properties = new Dictionary<string, object> { { "width", 7.5 } };
            // The implicit conversion moves the config's Properties dictionary itself into
            // Parameters and leaves the view model's Properties empty; a null config converts to
            // null.
            ModularConceptConfigVM conceptVm = new ModularConceptConfig { Id = "c1", Name = "Concept", PresetId = "p1", Properties = properties };
            ModularConceptConfigVM none = (ModularConceptConfig)null;
            Assert.Equal("p1", conceptVm.PresetId);
            Assert.Same(properties, conceptVm.Parameters);
            Assert.Empty(conceptVm.Properties);
            Assert.Null(none);

            // The splitter's Properties string is passed through unchanged.
            PolygonSplitterConfigVM splitterVm = new PolygonSplitterConfig { Id = "s1", Properties = "grid" };
            Assert.Equal("grid", splitterVm.Properties);

            // There are four variation configs and all are distinct; the fourth searches with 32
            // parents.
            var variations = GraphPackConfig.GetVariationPackConfigs();
            Assert.Equal(4, variations.Count);
            Assert.Equal(4, variations.Distinct().Count());
            Assert.Equal(32, variations[3].SearchInfo.NParent);
            Assert.Equal(100, GraphPackConfig.GetDefault().UnlinkPenalty);
        }
    }
}
