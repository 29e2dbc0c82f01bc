/*
 * Holds a rebar set's diameter, shape code, spacing and length as cells typed as object.
 */
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.StructuralData
{
    public sealed class RebarSetGeometry
    {
        public Cell<object> Diameter { get; set; }
        public Cell<object> ShapeCode { get; set; }
        public Cell<object> Space { get; set; }
        public Cell<object> Length { get; set; }
    }
}
