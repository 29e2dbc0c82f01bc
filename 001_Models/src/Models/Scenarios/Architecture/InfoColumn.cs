/*
 * Descriptive text for column, stair and curtain wall entries: mark, structural usage and
 * material.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class InfoColumn
    {
        public string Mark { get; set; }
        public string StructuralUsage { get; set; }
        public string Material { get; set; }

        public InfoColumn()
        {
        }
    }
}
