/*
 * Groups the architecture, structure and insolation analytics for a site into one object.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class SiteAnalytic
    {
        public ArchitectureAnalytic ArchitectureAnalytic { get; set; }
        public StructureAnalytic StructureAnalytic { get; set; }
        public Models.Scenarios.Insolation.InsolationInfo Insolation { get; set; }
    }
}
