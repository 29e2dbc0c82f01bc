/*
 * Stair entry: Id, InfoColumn details, StairGeometry and the field-less ColumnTechnicalData.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class StairProperty : Property<InfoColumn, StairGeometry, ColumnTechnicalData>
    {
        public StairProperty() : base()
        {
        }
    }
}
