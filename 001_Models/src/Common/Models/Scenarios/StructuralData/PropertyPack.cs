/*
 * Bundles an element id with its info, its assembly geometry and its element geometry, any of
 * which may be null.
 */
namespace Models.Scenarios.StructuralData
{
    public sealed class PropertyPack
    {
        public int Id { get; set; }

        public Info Info { get; set; }

        public AssemblyGeometry AssemblyGeometry { get; set; }

        public ElementGeometry ElementGeometry { get; set; }
    }
}
