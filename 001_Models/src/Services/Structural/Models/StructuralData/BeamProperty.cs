/*
 * Pairs a beam id with its info and element geometry.
 */
namespace Models.Scenarios.StructuralData
{
    public sealed class BeamProperty
    {
        public int Id { get; set; }

        public Info Info { get; set; }

        public ElementGeometry Geometry { get; set; }
    }
}
