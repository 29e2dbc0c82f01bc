/*
 * Describes a steel plate by its id, a block and level location, start and end positions, a Y
 * direction, a profile section and a steel element type.
 */
using Models.Architecture.Common;
using Models.Shape;

namespace Models.Architecture
{
    public sealed class SteelPlateDefinition
    {
        public int Id { get; set; }

        public DefinitionLocation Location { get; set; }

        public Position StartPosition { get; set; }

        public Position EndPosition { get; set; }

        public Position YDirection { get; set; }

        public ProfileGeometry Section { get; set; }

        public SteelElementType ElementType { get; set; }
    }
}
