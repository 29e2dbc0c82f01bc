/*
 * Defines a frame plan made of points plus a slab, walls, beams, columns, braces and panels, whose
 * geometry is given as integers or integer lists. Helpers build an empty plan, convert panel space
 * types to construction cell types, tell entry walls from other walls, and map text keys to room
 * types.
 */
using Models.Aggregate;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.FramePlan
{
    public sealed class FramePlan
    {
        public List<Point> Points { get; set; }
        
        public Slab2D Slab { get; set; }
        
        public List<Wall> Walls { get; set; }

        public List<Beam> MainBeams { get; set; }
        
        public List<Beam> SecondBeams { get; set; }
        
        public List<Column> Columns { get; set; }
        
        public List<Brace> Braces { get; set; }

        public List<Panel> Panels { get; set; }

        /// <summary>
        /// Every list, including the slab polygon, starts empty instead of null, so callers can add
        /// to it directly; Slab.Openings is not set and stays null.
        /// </summary>
        public static FramePlan GetDefaultFramePlan()
        {

            return new FramePlan
            {
                Points = new List<Point> {
                },
                Slab = new Slab2D{ 
                    Polygon = new List<int>(), 
                },

                Walls = new List<Wall> { 
                },

                MainBeams = new List<Beam> {
                },
                
                SecondBeams = new List<Beam> {
                },
                
                Columns = new List<Column> { 
                },
                
                Braces = new List<Brace> { 
                },
                
                Panels = new List<Panel> { 
                }
            }; 
        }
    }

    public sealed class Panel
    {
        public List<int> Contour { get; set; }

        public Point Direction { get; set; }

        public SpaceType Type { get; set; }

        /// <summary>
        /// Builds a three-entry map on each call: Corridor and Unknown keep their names, and
        /// WorkArea becomes FreeSpace.
        /// </summary>
        public Models.Construction.CellType ConvertType()
        {
            var corrects = new Dictionary<SpaceType, Models.Construction.CellType>
            {
                {SpaceType.Corridor,    Models.Construction.CellType.Corridor},
                {SpaceType.Unknown,     Models.Construction.CellType.Unknown},
                {SpaceType.WorkArea,    Models.Construction.CellType.FreeSpace}
            };

            // A space type outside the map falls back to Unknown instead of making the indexer
            // throw KeyNotFoundException.
            return !corrects.ContainsKey(this.Type)
                ? Models.Construction.CellType.Unknown
                : corrects[this.Type];
        }
    }

    public class Beam
    {
        public int StartPoint { get; set; }

        public int EndPoint { get; set; }

        /// <summary>
        /// Starts as an empty string, so a beam with no element reads as empty rather than null.
        /// </summary>
        public string SortamentElement { get; set; } = string.Empty;
    }

    /// <summary>
    /// Adds nothing to Beam, so a brace has the same start, end and element members.
    /// </summary>
    public sealed class Brace : Beam
    { 
        // EMPTY
    }

    public sealed class Column
    {
        public int Position { get; set; }

        public Point Direction { get; set; }
    }

    public sealed class Slab2D
    {
        public List<int> Polygon { get; set; }

        public List<List<int>> Openings { get; set; }
    }

    public sealed class Wall
    {
        public List<int> Polyline { get; set; }

        public RoomType Type { get; set; }

        /// <summary>
        /// Returns true for the six entry and opening types, including Door and Opening; a Kernel
        /// or LiftShaft wall returns false. The array is rebuilt on each call.
        /// </summary>
        public bool IsEntry()
        {
            return new[] {
                RoomType.LiftEntry,
                RoomType.StairEntry,
                RoomType.Door,
                RoomType.RiserEntry,
                RoomType.Opening,
                RoomType.KernelEntry
            }.Contains(Type);
        }

        /// <summary>
        /// Returns a new dictionary on each call, so callers may change it freely. The default
        /// comparer is case-sensitive, so "SanitaryW" must keep its capitals, and "Kernel" would
        /// not match "kernel".
        /// </summary>
        public static Dictionary<string, RoomType> GetDictionaryWithTypes()
        {
            return new Dictionary<string, RoomType>
            {
                {"kernel",                  RoomType.Kernel       },
                {"stair",                   RoomType.StairShaft   },
                {"lift",                    RoomType.LiftShaft    },
                {"lift_entry",              RoomType.LiftEntry    },
                {"stair_entry",             RoomType.StairEntry   },
                {"door",                    RoomType.Door         },
                {"SanitaryW",               RoomType.SanitaryW    },
                {"SanitaryM",               RoomType.SanitaryM    },
                {"opening",                 RoomType.Opening      },
                {"contour",                 RoomType.Contour      },
                {"corridor",                RoomType.Corridor     },
                {"rise",                    RoomType.RiserShaft   },
                {"SanitaryForDisable",      RoomType.SanitaryForDisable }
    };
        }
    }
}
