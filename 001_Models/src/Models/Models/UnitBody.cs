/*
 * Plain containers for the walls, rooms, openings and other elements of one unit as exchanged with
 * Revit. UnitBodyRevit leaves every list null until it is set, while UnitBodyDefRevit starts each
 * list empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Externals.Revit
{
    public class UnitBodyRevit
    {
        public List<UnitWallDefRevit> Walls { get; set; }

        public List<UnitRoomDefRevit> Rooms { get; set; }

        public List<UnitOpeningDefRevit> Openings { get; set; }

        /// <summary>
        /// Three levels of nesting: a list of groups, each a list of float lists.
        /// </summary>
        public List<List<List<float>>> Dependency { get; set; }
    }

    public class UnitBodyDefRevit
    {
        public List<UnitWallDef2Revit> Walls { get; set; } = new List<UnitWallDef2Revit>();

        /// <summary>
        /// Uses the same wall type as Walls, so one reader handles both lists.
        /// </summary>
        public List<UnitWallDef2Revit> Lines { get; set; } = new List<UnitWallDef2Revit>();

        public List<UnitRoomDef2Revit> Rooms { get; set; } = new List<UnitRoomDef2Revit>();

        public List<GenericObjectRevit> Objects { get; set; } = new List<GenericObjectRevit>();

        public List<UnitFloorRevit> Floors { get; set; } = new List<UnitFloorRevit>();

        public List<UnitCeilingRevit> Ceilings { get; set; } = new List<UnitCeilingRevit>();

        public List<UnitRailingRevit> Railings { get; set; } = new List<UnitRailingRevit>();

        public List<UnitStairRevit> Stairs { get; set; } = new List<UnitStairRevit>();
    }
}
