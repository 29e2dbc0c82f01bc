/*
 * Floor-type entry: Id, InfoWall details, FloorGeometry and TechnicalData.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class FloorProperty : Property<InfoWall, FloorGeometry, TechnicalData>
    {
        public FloorProperty() : base()
        {
        }
    }
}
