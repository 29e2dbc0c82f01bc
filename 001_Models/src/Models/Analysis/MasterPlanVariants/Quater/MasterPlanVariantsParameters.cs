/*
 * Groups the settings for generating master-plan variants: the dividing algorithm choice,
 * site-dividing ranges, building plotting, building fitting and massing.
 */
namespace Models.MasterPlan
{
    public sealed class MasterPlanVariantsParameters
    {
        public SiteDividingAlgorithms SiteDividingAlgorithms { get; set; }

        public SiteDividingVariantsParameters SiteDividing { get; set; }

        public BuildingPlottingParameters BuildingPlotting { get; set; }

        public BuildingFittingParameters BuildingFitting { get; set; }

        public MassingParameters Massing { get; set; }
    }
}
