/*
 * Modular unit dimensions: integer width, length and height cells, plus a float area cell.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ModularGeometry
    {
        public Cell<int> Width { get; set; }
        public Cell<int> Length { get; set; }
        public Cell<int> Height { get; set; }
        public Cell<float> Area { get; set; }

        public ModularGeometry()
        {
        }
    }
}
