/*
 * Window or door entry: Id, InfoOpening, OpeningGeometry and TechnicalData.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class OpeningProperty : Property<InfoOpening, OpeningGeometry, TechnicalData>
    {
        public OpeningProperty() : base()
        {
        }
    }
}
