/*
 * Slab dimensions: an integer thickness cell and a double area cell.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class FloorGeometry
    {
        public Cell<int> Thickness { get; set; }
        public Cell<double> Area { get; set; }

        public FloorGeometry()
        {
        }
    }
}
