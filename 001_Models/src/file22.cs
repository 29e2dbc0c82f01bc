/*
 * Holds one stair flight's integer Id, Info and assembly geometry.
 */
namespace Models.Scenarios.StructuralData
{
    public sealed class StairFlightProperty
    {
        public int Id { get; set; }
        public Info Info { get; set; }
        public AssemblyGeometry Geometry { get; set; }
    }
}
