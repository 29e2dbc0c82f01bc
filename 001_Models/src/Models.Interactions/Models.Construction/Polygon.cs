/*
 * A polygon given as a list of segments with integer start and end points.
 */
using System.Collections.Generic;

namespace Models.Construction
{
    public sealed class Polygon
    {
        public List<Segment> Segments { get; set; }
    }
}
