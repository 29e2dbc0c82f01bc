/*
 * Curtain wall entry: Id, InfoColumn details and CurtainWallGeometry, with no technical data.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class CurtainWallProperty : Property<InfoColumn, CurtainWallGeometry>
    {
        public CurtainWallProperty() : base()
        {
        }
    }
}
