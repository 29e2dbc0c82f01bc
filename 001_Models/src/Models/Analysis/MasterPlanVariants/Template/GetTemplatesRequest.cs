/*
 * Carries only an authorization string for fetching templates.
 */
namespace Models.MasterPlan
{
    public sealed class GetTemplatesRequest
    {
        public string Authorization { get; set; }
    }
}
