/*
 * Describes an element in the Revit namespace by an id, a block and level location, and a geometry
 * that holds start and end positions, a Y direction, a section, a binding, a capital height, a
 * type and a mark.
 */
using Models.Architecture;
using Models.Architecture.Common;

namespace Models.Externals.Revit
{
    public sealed class ElementDefinition
    {
        public int Id { get; set; }

        public DefinitionLocation Location { get; set; }

        public ElementGeometry Geometry { get; set; }
    }

    public sealed class ElementGeometry
    {
        public Position StartPosition { get; set; }

        public Position EndPosition { get; set; }

        public Position YDirection { get; set; }

        public ColumnSection Section { get; set; }

        public Binding Binding { get; set; }

        public double CapitalHeight { get; set; }

        public ElementType Type { get; set; }

        public string Mark { get; set; }
    }
}
