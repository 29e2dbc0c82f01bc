/*
 * Stores a user's named, described set of master-plan parameters; Version starts at 2 unless the
 * caller sets it.
 */
namespace Models.MasterPlan
{
    public sealed class Template
    {
        public string Identity { get; set; }

        public string UserId { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public MasterPlanParameters Parameters { get; set; }

        public int Version { get; set; } = 2;
    }
}
