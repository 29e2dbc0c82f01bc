/*
 * Bundles what a cost view needs: the costs, calculated metrics, permitted units, category choices
 * and money options. Each sealed subclass fixes the cost and category types for one costing method
 * and sets AllowedUnits in its constructor. The floor-area view is limited to area units, while
 * the unit and element views allow all units. Categories is left for callers to set, and
 * CostViewModelForAllMethod groups the three views.
 */
using System.Collections.Generic;
using Models.Building;
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.Cost
{
    public class CostViewModel<Cost, CategoryType> where Cost : class
    {
        public Cost Costs { get; set; }
        public MetricSets CalculatedMetrics { get; set; }
        public IReadOnlyDictionary<UnitsEnum, float> AllowedUnits { get; set; }
        public IReadOnlyList<CategoryType> Categories { get; set; }
        /// <summary>
        /// Initialised from MoneyExtensions.GetMoneyList when the view model is constructed, so
        /// callers need not set it.
        /// </summary>
        public IReadOnlyList<MoneyEnum> AllowedMoney { get; set; } = MoneyExtensions.GetMoneyList();
    }

    public sealed class CostViewModelByArea : CostViewModel<ByFloorAreaCosts, UniClass>
    {
        public CostViewModelByArea()
        {
            AllowedUnits = UnitsEnumExtension.Areas;
        }
    }

    public sealed class CostViewModelByUnit : CostViewModel<ByUnitCosts, BuildingType>
    {
        public CostViewModelByUnit()
        {
            AllowedUnits = UnitsEnumExtension.AllUnits;
        }
    }

    public sealed class CostViewModelByElement : CostViewModel<ByElementCosts, GroupElementsEnum>
    {
        public CostViewModelByElement()
        {
            AllowedUnits = UnitsEnumExtension.AllUnits;
        }
    }
    
    public sealed class CostViewModelForAllMethod
    {
        public CostViewModelByArea CostsByArea { get; set; }
        public CostViewModelByUnit CostsByUnit { get; set; }
        public CostViewModelByElement CostsByElement { get; set; }
    }
}
