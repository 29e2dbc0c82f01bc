/*
 * Technical-data slot for column and stair entries; it declares no fields.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ColumnTechnicalData
    {
        public ColumnTechnicalData()
        {
        }
    }
}
