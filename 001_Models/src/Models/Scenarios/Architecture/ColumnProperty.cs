/*
 * Column entry: Id plus InfoColumn details, ColumnGeometry and ColumnTechnicalData.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ColumnProperty : Property<InfoColumn, ColumnGeometry, ColumnTechnicalData>
    {
        public ColumnProperty() : base()
        {
        }
    }
}
