/*
 * Wraps the single template sent in a save request.
 */
namespace Models.MasterPlan
{
    public sealed class SaveTemplatesRequest
    {
        public Template Template { get; set; }
    }
}
