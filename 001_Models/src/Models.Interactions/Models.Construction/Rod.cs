/*
 * A rod with a segment, a Y direction, an offset and a binding that defaults to Middle. Assigning
 * SortamentElement reruns GetOffset, which returns a new zero point, so any Offset set before the
 * element is replaced; set Offset afterwards.
 */
namespace Models.Construction
{
    public class Rod
    {
        public int Id;
        private string sortamentElement;

        public Segment Segment { get; set; }

        public Point YDirection { get; set; }

        public string SortamentElement
        {
            get { return sortamentElement; }
            set
            {
                sortamentElement = value;
                Offset = GetOffset(sortamentElement, Offset);
            }
        }

        private Point GetOffset(string sortamentElement, Point offset)
        {
            return new Point();
        }

        public Point Offset { get; set; } = new Point { X = 0, Y = 0, Z = 0 };

        public Binding Binding { get; set; } = Binding.Middle;
    }
}
