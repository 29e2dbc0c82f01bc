/*
 * Generic element dimensions as integer display cells for height, width and length.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ElementGeometry
    {
        public Cell<int> Height { get; set; }
        public Cell<int> Width { get; set; }
        public Cell<int> Length { get; set; }

        public ElementGeometry()
        {
        }
    }
}
