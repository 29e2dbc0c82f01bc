/*
 * Groups building-fitting settings, which hold just the offset between blocks as a single value.
 */
namespace Models.MasterPlan
{
    public sealed class BuildingFittingParameters
    {
        public SingleParameter OffsetBetweenBlocks { get; set; }
    }
}
