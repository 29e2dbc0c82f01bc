/*
 * Room with an integer area, a room type and its segments.
 */
using System.Collections.Generic;

namespace Models.HeatingService
{
    public sealed class Room
    {
        public int Area { get; set; }
        public RoomType RoomType { get; set; }
        public List<Segment> Segments { get; set; }
    }
}
