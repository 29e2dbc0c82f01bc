/*
 * Describes a building frame layout as one shared Points list plus a floor, spaces, core items,
 * beams, columns, braces and panels. The floor, spaces and rooms keep their outlines as integer
 * lists. Beams, braces and panel edges use EdgeIndex values. Core items carry their own points,
 * typed room segments, rooms, and a render list of room polygons and entry lines. RoomSegment adds
 * an edge type and treats a segment and its reverse as equal.
 */
using System;
using System.Collections.Generic;
using Models.Aggregate;
using Models.FramePlan;

namespace Models.Building.DalnoVel
{
    public sealed class BuildingFrameLayout
    {
        public List<Point> Points { get; set; }

        public Floor Floor { get; set; }

        public List<CoreItem> Items { get; set; }
        
        public List<EdgeIndex> MainBeams { get; set; }

        public List<EdgeIndex> SecondBeams { get; set; }

        public List<Column> Columns { get; set; }
        
        public List<EdgeIndex> Braces { get; set; }

        public List<Panel> Panels { get; set; }

        public List<Space> Spaces { get; set; }
    }

    /// <summary>
    /// This Panel differs from Models.FramePlan.Panel: its outline is a list of EdgeIndex edges
    /// instead of an integer contour, and inside this namespace it takes precedence.
    /// </summary>
    public sealed class Panel
    {
        public List<EdgeIndex> Edges { get; set; }

        public Point Direction { get; set; }

        public SpaceType Type { get; set; }
        
    }
    
    public sealed class Floor
    {
        public List<int> Contour { get; set; }

        public List<List<int>> Openings { get; set; }
    }

    public sealed class Space
    {
        public List<int> Contour { get; set; }

        public SpaceType Type { get; set; }
    }

    public sealed class CoreItem
    {
        public string Id { get; set; }
        
        public List<Point> Points { get; set; }

        public List<RoomSegment> Segments { get; set; } 

        public List<Room> GroupRanges { get; set; } 

        public RenderList RenderList { get; set; }
    }

    public sealed class RenderList
    {
        public List<RoomRender> Rooms { get; set; }

        public List<EntryRender> Entries { get; set; }
    }

    public sealed class RoomRender
    {
        public Polygon Contour { get; set; }

        public string Type { get; set; }
    }

    public sealed class EntryRender
    {
        public Point Start { get; set; }
        
        public Point End { get; set; }

        public string Type { get; set; }
    }

    public sealed class Room
    {
        public List<int> Contour { get; set; }

        public RoomType Type { get; set; }
    }

    /// <summary>
    /// Segment which contains necessary information about edges in core item
    /// </summary>
    public sealed class RoomSegment : EdgeIndex
    {
        public EdgeType Type { get; set; }

        /// <summary>
        /// Returns false for null and for anything that is not a RoomSegment, and otherwise hands
        /// over to the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            var segment = obj as RoomSegment;
            return segment != null && Equals(segment);
        }

        /// <summary>
        /// Two segments are equal when their types match and their endpoints match in either
        /// direction, so Start 3 End 7 equals Start 7 End 3 of the same type.
        /// </summary>
        public bool Equals(RoomSegment segment)
        {
            if (Start == segment.Start && End == segment.End && Type == segment.Type)
                return true;

            if (Start == segment.End && End == segment.Start && Type == segment.Type)
                return true;

            return false;
        }

        /// <summary>
        /// Shifts the smaller endpoint left by 17 and XORs it with the larger one, so reversed
        /// segments hash alike, as Equals requires; for 3 and 7 that is 393216 ^ 7 = 393223. Type
        /// is not part of the hash, so segments that differ only by type share a hash but still
        /// compare unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return Math.Min(Start, End) << 17 ^ Math.Max(Start, End);
        }
    }
}
