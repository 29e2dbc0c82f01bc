/*
 * Catalogue of window, door, external wall, internal wall and column types that is passed in with
 * the heating-service input.
 */
using System.Collections.Generic;

namespace Models.HeatingService
{
    public sealed class BuildingSegmentTypes
    {
        public List<WindowType> WindowTypes { get; set; }
        public List<DoorType> DoorTypes { get; set; }
        public List<ExtWallType> ExtWallTypes { get; set; }
        public List<IntWallType> IntWallTypes { get; set; }
        public List<ColumnType> ColumnTypes { get; set; }
    }
}
