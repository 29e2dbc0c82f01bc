/*
 * Pairs a brace id with its info and element geometry.
 */
namespace Models.Scenarios.StructuralData
{
    public sealed class BraceProperty
    {
        public int Id { get; set; }

        public Info Info { get; set; }

        public ElementGeometry Geometry { get; set; }
    }
}
