/*
 * Structural element kinds, named like Models.SteelService.ElementType, so it must be qualified
 * wherever both namespaces are imported.
 */
using Models.Shape;

namespace Models.Scenarios.StructuralData
{
    public enum ElementType
    {
        //beam-like elements
        Columns,
        Beams,
        Braces,
        Walls,
        Slabs,
        Stairs,
        FoundationSlabs,
        PileCaps,
        Panels
    }
}
