/*
 * Descriptive text for window and door entries: mark, structural usage, leaves, orientation,
 * material and colour, all kept as strings.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class InfoOpening
    {
        public string Mark { get; set; }
        public string StructuralUsage { get; set; }
        public string Leaves { get; set; }
        public string Orientation { get; set; }
        public string Material { get; set; }
        public string Color { get; set; }

        public InfoOpening()
        {
        }
    }
}
