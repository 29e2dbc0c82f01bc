/*
 * Pairs a polygon element with pass flags for its links to the next and previous element; only
 * Element can be replaced.
 */
namespace SpatialUtils.PolygonChecker
{
    internal sealed class ElementWithLink<T> where T : struct
    {
        public ElementWithLink(T element, bool next, bool previous)
        {
            Element = element;
            Next = next;
            Previous = previous;
        }

        public T Element { get; set; }

        public bool Next { get; }

        public bool Previous { get; }
    }
}
