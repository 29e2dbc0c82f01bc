/*
 * A construction panel with a public Id field, a polygon, a work direction and a SortamentElement
 * string.
 */
namespace Models.Construction
{
    public sealed class Panel
    {
        public int Id;

        public Polygon Polygon { get; set; }

        public Point WorkDirection { get; set; }

        public string SortamentElement { get; set; }
    }
}
