/*
 * Column dimensions as display cells: an integer height and a textual cross-section.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ColumnGeometry
    {
        public Cell<int> Height { get; set; }
        public Cell<string> CrossSection { get; set; }

        public ColumnGeometry()
        {
        }
    }
}
