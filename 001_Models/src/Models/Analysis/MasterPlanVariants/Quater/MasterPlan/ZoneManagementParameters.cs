/*
 * Groups zone-management settings, holding just the flag for excluding a zone.
 */
namespace Models.MasterPlan
{
    public sealed class ZoneManagementParameters
    {
        public BooleanParameter ExcludeZone { get; set; }
    }
}
