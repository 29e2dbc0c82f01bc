/*
 * Curtain wall dimensions as double-valued display cells (width, length, height, area and
 * thickness), each carrying its own unit.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class CurtainWallGeometry
    {
        public Cell<double> Width { get; set; }
        public Cell<double> Length { get; set; }
        public Cell<double> Height { get; set; }
        public Cell<double> Area { get; set; }
        public Cell<double> Thickness { get; set; }

        public CurtainWallGeometry()
        {
        }
    }
}
