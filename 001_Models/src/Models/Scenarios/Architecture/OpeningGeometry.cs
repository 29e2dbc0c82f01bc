/*
 * Opening dimensions: integer length and height cells and a double opening-area cell.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class OpeningGeometry
    {
        public Cell<int> Length { get; set; }
        public Cell<int> Height { get; set; }
        public Cell<double> OpeningArea { get; set; }

        public OpeningGeometry()
        {
        }
    }
}
