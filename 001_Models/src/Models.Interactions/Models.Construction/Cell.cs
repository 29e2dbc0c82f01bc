/*
 * A construction cell with an id, polygon outline, work direction and cell type.
 */
namespace Models.Construction
{
    public sealed class Cell
    {
        public int Id { get; set; }

        public Polygon Polygon { get; set; }

        public Point WorkDirection { get; set; }

        public CellType Type { get; set; }
    }
}
