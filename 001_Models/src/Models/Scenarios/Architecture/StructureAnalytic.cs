/*
 * Structure analytic held by SiteAnalytic; it declares no members beyond a constructor.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class StructureAnalytic
    {
        public StructureAnalytic()
        {
        }
    }
}
