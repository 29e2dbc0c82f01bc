/*
 * Adds no members; it reuses the quarter request shape under a distinct type.
 */
using Models.Aggregate;
using Models.Loads;

namespace Models.MasterPlan
{
    public sealed class MasterPlanQuarterRotateRequest : MasterPlanQuarterRequest
    {
    }
}
