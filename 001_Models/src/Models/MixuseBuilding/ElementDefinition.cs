/*
 * Describes a structural element by its block and level location, its element type in Info and a
 * column section in Geometry, with each of these three parts held as a separate object.
 */
using Models.Architecture;
using Models.Architecture.Common;

namespace Models.MixuseBuilding
{
    public sealed class ElementDefinition
    {
        public DefinitionLocation Location { get; set; }
        public ElementInfo Info { get; set; }
        public ElementGeometry Geometry { get; set; }
    }
    public sealed class ElementInfo
    {
        public ElementType ElementType { get; set; }
    }
    public sealed class ElementGeometry
    {
        public ColumnSection Section { get; set; }
    }
}
