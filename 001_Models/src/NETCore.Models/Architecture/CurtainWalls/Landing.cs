/*
 * A landing made of one segment plus width and thickness.
 */
using Models.Architecture.Common;

namespace Models.Architecture
{
    public sealed class Landing
    {
        public Segment LandingSegment { get; set; }

        public float Width { get; set; }

        public float Thickness { get; set; }
    }
}
