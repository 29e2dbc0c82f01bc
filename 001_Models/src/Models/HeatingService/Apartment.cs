/*
 * Heating-model apartment: its rooms and one shaft point.
 */
using System.Collections.Generic;

namespace Models.HeatingService
{
    public sealed class Apartment
    {
        public List<Room> Rooms { get; set; }
        public Point Shaft { get; set; }
    }
}
