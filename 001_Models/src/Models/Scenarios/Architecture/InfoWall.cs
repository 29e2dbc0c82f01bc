/*
 * Descriptive text used by FloorProperty entries: mark, structural usage and assembly name.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class InfoWall
    {
        public string Mark { get; set; }
        public string StructuralUsage { get; set; }
        public string Assembly { get; set; }

        public InfoWall()
        {
        }
    }
}
