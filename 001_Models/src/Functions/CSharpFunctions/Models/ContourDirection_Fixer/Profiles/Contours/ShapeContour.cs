/*
 * Holds a contour as an ordered list of segments; DeepCopy copies each segment through its own
 * DeepCopy, and a null list stays null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.Shape
{
    public sealed class ShapeContour : IDeepCopy<ShapeContour>
    {
        public List<ContourSegment> Segments { get; set; }

        public ShapeContour DeepCopy()
        {
            return new ShapeContour
            {
                Segments = Segments?.Select(o => o.DeepCopy()).ToList()
            };
        }
    }
}
