/*
 * Places one column by id, definition location, position and orientation, with a rectangular
 * section of width and height.
 */
using Models.Architecture.Common;

namespace Models.Architecture
{
    public sealed class ColumnDefinition
    {
        public int ColumnId { get; set; }

        public DefinitionLocation Location { get; set; }

        public Position Position { get; set; }

        public ColumnSection Section { get; set; }

        public Position Orientation { get; set; }
    }

}
