/*
 * Extends AllModularMetricModel with additional metrics, module, unit and modular-element
 * schedules, and a table of allowed units for each metric type. The constructor sets AllowedUnits
 * from UnitsEnumExtension.AllUnitsByCategory. GetAllModularMetricViewModel builds an instance in
 * which every schedule or metric property holds a wrapper with an empty list, so callers can add
 * entries without checking for null.
 */
using Models.Scenarios.ArchitecturalData;
using System.Collections.Generic;

namespace Models.Scenarios.Cost
{
    public sealed class AllModularMetricViewModel : AllModularMetricModel
    {
        public AllModularMetric AdditionalModularMetric { get; set; }
        public ModuleSchedules ModuleSchedules { get; set; }
        public UnitSchedules UnitSchedules { get; set; }
        public ModularElementUnitsTemplate ModularElementUnits { get; set; }
        public IReadOnlyDictionary<MetricType, Dictionary<UnitsEnum, float>> AllowedUnits { get; set; }

        public AllModularMetricViewModel()
        {
            // The table is exposed only through the read-only dictionary interface, so callers of
            // this property cannot add or remove categories.
            AllowedUnits = UnitsEnumExtension.AllUnitsByCategory;
        }

        public static AllModularMetricViewModel GetAllModularMetricViewModel()
        {
            // The object initializer runs after the constructor, so AllowedUnits is already set
            // here. Every other property gets a new wrapper whose list starts empty, which gives a
            // blank view model.
            var result = new AllModularMetricViewModel
            {
                CalculatedModularMetric = new AllModularMetric
                {
                    AllModularMetrics = new List<ModularMetric>()
                },
                AdditionalModularMetric = new AllModularMetric
                {
                    AllModularMetrics = new List<ModularMetric>()
                },
                BuildingSchedules = new BuildingSchedules
                {
                    Floors = new List<FloorSchedules>()
                },
                LiftsDescription = new LiftsDescription
                {
                    BlockLifts = new List<LiftDescription>()
                },
                ModularElementUnits = new ModularElementUnitsTemplate
                {
                    ModularElementUnits = new List<ModularElementUnit>()
                },
                UnitSchedules = new UnitSchedules
                {
                    Units = new List<UnitSchedule>()
                },
                ModuleSchedules = new ModuleSchedules
                {
                    Modules = new List<ModuleSchedule>()
                }
            };
            return result;
        }
    }
}
