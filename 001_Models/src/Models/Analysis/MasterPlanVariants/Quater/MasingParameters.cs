/*
 * Groups massing settings, holding just the maximum building height as a single value.
 */
namespace Models.MasterPlan
{
    public sealed class MassingParameters
    {
        public SingleParameter MaxBuildingHeight { get; set; }
    }
}
