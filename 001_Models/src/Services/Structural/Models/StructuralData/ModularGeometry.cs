/*
 * Describes a modular element with a numeric height cell and text cells for cross section and
 * type.
 */
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.StructuralData
{
    public sealed class ModularGeometry
    {
        public Cell<double> Height { get; set; }
        public Cell<string> CrossSection { get; set; }
        public Cell<string> Type { get; set; }
    }
}
