/*
 * Settings holders with no logic: demo project identifiers and an optional company id, and a pack
 * configuration that groups the settings types defined in ModularPackConfig.cs.
 */
using System.Collections.Generic;

namespace Models.Rules
{
    public sealed class DemoData
    {
        public string DemoProjectId { get; set; }
        public List<string> DemoProjects { get; set; }
        /// <summary>
        /// Nullable, so a missing company id stays null instead of becoming 0.
        /// </summary>
        public long? DemoCompanyId { get; set; }
    }

    public sealed class ModularPackConfig
    {
        public ModularConstance ModularConstance { get; set; }
        public ConstructionSiteConstance ConstructionSiteConstance { get; set; }
        public ApartmentsToBlock ApartmentsToBlock { get; set; }
        public string DemoVideo { get; set; }
        public string Prefix { get; set; }
        /// <summary>
        /// Holds one DefaultEnvironmentalVariables set per environment: Prod, Staging and Test.
        /// </summary>
        public DefaultUserVariables<DefaultEnvironmentalVariables> DefaultUserVariables { get; set; }
        public double DefaultRotationStep { get; set; }
        public double MaxSiteBoundaryOffset { get; set; }
        public CheckingBlockContours CheckingBlockContours { get; set; }
    }


}
