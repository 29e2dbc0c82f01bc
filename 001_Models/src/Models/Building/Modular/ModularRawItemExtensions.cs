/*
 * Reads a raw modular item made of parallel lists. PointRanges holds points, EdgeRanges holds
 * edges as pairs of point indices, GroupRanges holds a list of edge indices for each group, and
 * TypeRanges names each group at the same index. CreateItem makes a deep copy. The Has* checks and
 * GetGroupIdsByType search the type names ignoring case, while ConvertTypeRange maps exact
 * lower-case names to EdgeGroupEnum. GetWalls gathers the kernel contour and, when present, the
 * stair, lift and riser shafts through GetPointsOfTypeSpace, which chains each group's edges with
 * CheckEdges and SortContour before turning them into point lists and door edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Models;
using Models.Aggregate;
using Models.FloorPlan.Initial;
using Models.FramePlan;
using Newtonsoft.Json;

namespace Models.Building.Modular
{
    /// <summary>
    /// Modular raw item extensions.
    /// </summary>
    public static class ModularRawItemExtensions
    {
        /// <summary>
        /// Creates the item.
        /// </summary>
        /// <returns>Copy of modular Raw item.</returns>
        /// <param name="modularRawItem">Modular raw item.</param>
        public static ModularRawItem CreateItem(this ModularRawItem modularRawItem)
        {
            // All four lists must be non-null; a null element inside any of them would still fail
            // during copying.
            if (modularRawItem == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem));
            }

            if (modularRawItem.PointRanges == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem.PointRanges));
            }

            if (modularRawItem.EdgeRanges == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem.EdgeRanges));
            }

            if (modularRawItem.GroupRanges == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem.GroupRanges));
            }

            if (modularRawItem.TypeRanges == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem.TypeRanges));
            }

            // Every point, edge and group list is rebuilt. Edges reoriented in the copy, as
            // GetPointsOfTypeSpace's helpers do, therefore leave the source item unchanged.
            var res = new ModularRawItem
            {
                PointRanges = modularRawItem.PointRanges.Select(o => new Point(o.X, o.Y)).ToList(),
                EdgeRanges = modularRawItem.EdgeRanges.Select(o => new Edge
                    {
                        Beg = o.Beg,
                        End = o.End
                    }).ToList(),
                GroupRanges = modularRawItem.GroupRanges.Select(o => new List<int>(o)).ToList(),
                TypeRanges = modularRawItem.TypeRanges.Select(o => string.Copy(o)).ToList()
            };
            return res;
        }

        /// <summary>
        /// Determines whether this instance has bed room the specified modularRawItem.
        /// </summary>
        /// <returns><c>true</c> if this instance has bed room the specified modularRawItem; otherwise, <c>false</c>.</returns>
        /// <param name="modularRawItem">Modular raw item.</param>
        public static bool HasBedRoom(this ModularRawItem modularRawItem)
        {
            if (modularRawItem == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem));
            }

            if (modularRawItem.TypeRanges == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem.TypeRanges));
            }

            // Each type name becomes a true or false match against "Bedroom", and the method
            // returns true only when both values remain after Distinct. That means at least one
            // group must be a bedroom and at least one must not be; a list of only bedrooms, or an
            // empty list, gives false.
            return modularRawItem.TypeRanges.Select(t => "Bedroom".Equals(t, StringComparison.CurrentCultureIgnoreCase)).Distinct().ToList().Count > 1;
        }

        /// <summary>
        /// Determines whether this instance has bed lift the specified modularRawItem.
        /// </summary>
        /// <returns><c>true</c> if this instance has lift the specified modularRawItem; otherwise, <c>false</c>.</returns>
        /// <param name="modularRawItem">Modular raw item.</param>
        public static bool HasLift(this ModularRawItem modularRawItem)
        {
            if (modularRawItem == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem));
            }

            if (modularRawItem.TypeRanges == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem.TypeRanges));
            }

            // Uses the same two-value test as HasBedRoom, with "Lift" and ignoring case.
            return modularRawItem.TypeRanges.Select(t => "Lift".Equals(t, StringComparison.CurrentCultureIgnoreCase)).Distinct().ToList().Count > 1;
        }

        /// <summary>
        /// Determines whether this instance has stair the specified modularRawItem.
        /// </summary>
        /// <returns><c>true</c> if this instance has stair the specified modularRawItem; otherwise, <c>false</c>.</returns>
        /// <param name="modularRawItem">Modular raw item.</param>
        public static bool HasStair(this ModularRawItem modularRawItem)
        {
            if (modularRawItem == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem));
            }

            if (modularRawItem.TypeRanges == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem.TypeRanges));
            }

            // Uses the same two-value test as HasBedRoom, with "stair".
            return modularRawItem.TypeRanges.Select(t => "stair".Equals(t, StringComparison.CurrentCultureIgnoreCase)).Distinct().ToList().Count > 1;
        }

        /// <summary>
        /// Determines whether this instance has riser the specified modularRawItem.
        /// </summary>
        /// <returns><c>true</c> if this instance has riser the specified modularRawItem; otherwise, <c>false</c>.</returns>
        /// <param name="modularRawItem">Modular raw item.</param>
        public static bool HasRiser(this ModularRawItem modularRawItem)
        {
            if (modularRawItem == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem));
            }

            if (modularRawItem.TypeRanges == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem.TypeRanges));
            }

            // Uses the same two-value test, with "rise", which is also the name GetRoomTypeConst
            // uses for riser shafts.
            return modularRawItem.TypeRanges.Select(t => "rise".Equals(t, StringComparison.CurrentCultureIgnoreCase)).Distinct().ToList().Count > 1;
        }

        /// <summary>
        /// The result is parallel to TypeRanges, so index i gives the EdgeGroupEnum of group i.
        /// Unlike the other public methods, this one has no null guard.
        /// </summary>
        public static List<EdgeGroupEnum> GetTypeRangesAsEnum(this ModularRawItem modularRawItem)
        {
            return modularRawItem.TypeRanges.Select(ConvertTypeRange).ToList();
        }

        /// <summary>
        /// Converts the type range.
        /// </summary>
        /// <returns>The type range.</returns>
        /// <param name="type">Type.</param>
        private static EdgeGroupEnum ConvertTypeRange(string type)
        {
            // The comparisons below are exact and case-sensitive. Names such as "Bedroom" or
            // "Lift" with a capital letter therefore fall through to Unknown, even though the Has*
            // checks accept them.
            if (string.IsNullOrEmpty(type))
            {
                return EdgeGroupEnum.Unknown;
            }
            if (type == "bedroom")
            {
                return EdgeGroupEnum.Bedroom;
            }
            if (type == "window")
            {
                return EdgeGroupEnum.Window;
            }
            if (type == "hallway")
            {
                return EdgeGroupEnum.Hallway;
            }
            if (type == "door")
            {
                return EdgeGroupEnum.Door;
            }
            if (type == "bathroom")
            {
                return EdgeGroupEnum.Bathroom;
            }
            if (type == "kitchen")
            {
                return EdgeGroupEnum.Kitchen;
            }
            if (type == "opening")
            {
                return EdgeGroupEnum.Opening;
            }
            if (type == "rise")
            {
                return EdgeGroupEnum.Rise;
            }
            if (type == "contour")
            {
                return EdgeGroupEnum.Contour;
            }
            if (type == "storage")
            {
                return EdgeGroupEnum.Storage;
            }
            if (type == "kitchen_living_diner")
            {
                return EdgeGroupEnum.KitchenLivingDiner;
            }
            // Both "balcony" and "loggy" map to Balcony.
            if (type == "balcony" || type == "loggy")
            {
                return EdgeGroupEnum.Balcony;
            }
            if (type == "corridor")
            {
                return EdgeGroupEnum.Corridor;
            }
            if (type == "lift")
            {
                return EdgeGroupEnum.Lift;
            }
            if (type == "stair")
            {
                return EdgeGroupEnum.Stair;
            }
            if (type == "en-suite")
            {
                return EdgeGroupEnum.EnSuite;
            }
            if (type == "emptiness")
            {
                return EdgeGroupEnum.Emptiness;
            }

            // Any name not listed above, including one that differs only in case, maps to Unknown.
            return EdgeGroupEnum.Unknown;
        }

        /// <summary>
        /// Gets the walls.
        /// </summary>
        /// <returns>The walls.</returns>
        /// <param name="modularRawItem">Modular raw item.</param>
        public static Dictionary<List<Point>, RoomType> GetWalls(this ModularRawItem modularRawItem)
        {
            if (modularRawItem == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem));
            }

            if (modularRawItem.TypeRanges == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem.TypeRanges));
            }

            // The kernel contour is always collected, while each shaft type is added only when its
            // Has* check passes. Keys are new List<Point> instances compared by reference, so
            // entries from different groups never collide even when they hold the same points.
            var res = new Dictionary<List<Point>, RoomType>();
            var tmp = GetPointsOfTypeSpace(modularRawItem, RoomType.Kernel);
            AddContoursByType(res, tmp);
            if (HasStair(modularRawItem))
            {
                var stair = GetPointsOfTypeSpace(modularRawItem, RoomType.StairShaft);
                AddContoursByType(res, stair);
            }
            if (HasLift(modularRawItem))
            {
                var stair = GetPointsOfTypeSpace(modularRawItem, RoomType.LiftShaft);
                AddContoursByType(res, stair);
            }
            if (HasRiser(modularRawItem))
            {
                var riser = GetPointsOfTypeSpace(modularRawItem, RoomType.RiserShaft);
                AddContoursByType(res, riser);
            }
            return res;
        }

        /// <summary>
        /// Adds the contours by type.
        /// </summary>
        /// <param name="res">Result contour.</param>
        /// <param name="tmp">Temp contour.</param>
        private static void AddContoursByType(Dictionary<List<Point>, RoomType> res, Dictionary<List<Point>, RoomType> tmp)
        {
            // Copies entries one at a time. Dictionary.Add would throw on an existing key, which
            // cannot happen here because each key is a freshly built list.
            foreach (var kvp in tmp)
            {
                res.Add(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Gets the points of type space.
        /// </summary>
        /// <returns>The points of type space.</returns>
        /// <param name="modularRawItem">Modula raw item.</param>
        /// <param name="roomType">Room type.</param>
        private static Dictionary<List<Point>, RoomType> GetPointsOfTypeSpace(ModularRawItem modularRawItem, RoomType roomType)
        {
            // The first name for roomType is the group type to search for, for example "Contour"
            // for Kernel. The door room type supplies the door names, for example "Door" and
            // "Opening" when it is KernelEntry.
            var type = GetRoomTypeConst(roomType)[0];
            var doorRoomType = roomType.GetDoorType();
            // An Unknown door type or an empty room name stops the method with ArgumentException.
            if (doorRoomType == RoomType.Unknown || string.IsNullOrEmpty(type))
            {
                throw new ArgumentException(string.Format("Unknown type of room: {0}", roomType));
            }
            var doorTypeArr = GetRoomTypeConst(doorRoomType);
            var roomGroupIds = modularRawItem.GetGroupIdsByType(type);
            // Finds door edges in three steps. It collects the groups named by any door name,
            // takes their edge indices from GroupRanges, and resolves those indices to Edge
            // objects. Distinct drops groups listed under more than one door name.
            var doorGroupIds = doorTypeArr.Select(s => modularRawItem.GetGroupIdsByType(s)).SelectMany(o => o).Distinct().Select(o => modularRawItem.GroupRanges[o]).SelectMany(o => o).ToList();
            var doorEdges = doorGroupIds.Select(o => modularRawItem.EdgeRanges[o]).Distinct().ToList();
            Dictionary<List<Point>, RoomType> res = new Dictionary<List<Point>, RoomType>();
            if (roomGroupIds.Count > 0)
            {
                foreach (var roomId in roomGroupIds)
                {
                    // Each group of the searched type becomes one room, and its edges are fetched
                    // in the order GroupRanges lists them.
                    var rawEdges = modularRawItem.GroupRanges[roomId].Select(p => modularRawItem.EdgeRanges[p]).ToList();
                    var isDisjoined = false;
                    // Checks every adjacent pair of edges from the first to the last. CheckEdges
                    // also flips edges so that each one starts where the previous one ends. With
                    // fewer than three edges, the loop does not run and the edges are used as
                    // given.
                    for (var i = 1; i < rawEdges.Count - 1; i++)
                    {
                        var isDisjoined1 = CheckEdges(rawEdges[i - 1], rawEdges[i]);
                        var isDisjoined2 = CheckEdges(rawEdges[i], rawEdges[i + 1]);
                        isDisjoined = isDisjoined || isDisjoined1 || isDisjoined2;
                    }
                    List<Edge> sortedRawEdges = null;
                    // The chain is rebuilt by SortContour only when some adjacent pair shares no
                    // endpoint.
                    if (isDisjoined)
                    {
                        sortedRawEdges = SortContour(rawEdges);
                    }
                    else
                    {
                        sortedRawEdges = rawEdges;
                    }
                    // Beg and End indices are flattened in edge order and deduplicated; edges
                    // (0,1), (1,2), (2,0) give points 0, 1, 2 in that order.
                    var pointsOfRoom = sortedRawEdges.Select(p => new List<int> { p.Beg, p.End }).SelectMany(o => o).Distinct().Select(p => modularRawItem.PointRanges[p]).ToList();
                    res.Add(pointsOfRoom, roomType);
                    // Room edges and door edges are the same EdgeRanges objects, so a shared edge
                    // is found here. Each one is added as its own two-point entry typed with the
                    // door room type.
                    var doorEdgesOfRoom = sortedRawEdges.Where(e => doorEdges.Contains(e)).ToList();
                    doorEdgesOfRoom.ForEach(d =>
                    {
                        var doorEdgePoints = new List<int> { d.Beg, d.End };
                        res.Add(doorEdgePoints.Select(p => modularRawItem.PointRanges[p]).ToList(), doorRoomType);
                    });
                }
            }
            return res;
        }

        /// <summary>
        /// Gets the type of the room type const.
        /// </summary>
        /// <returns>List of strings type of the room type const.</returns>
        /// <param name="roomType">Room type.</param>
        public static List<string> GetRoomTypeConst(RoomType roomType)
        {
            // These names are the ones used in TypeRanges. GetGroupIdsByType compares them
            // ignoring case, so "Contour" matches "contour". Room types not listed return an empty
            // list.
            var res = new List<string>();
            switch (roomType)
            {
                case RoomType.Kernel:
                    res.Add("Contour");
                    break;
                case RoomType.LiftShaft:
                    res.Add("Lift");
                    break;
                case RoomType.StairShaft:
                    res.Add("stair");
                    break;
                case RoomType.LiftEntry:
                case RoomType.StairEntry:
                case RoomType.RiserEntry:
                    res.Add("Door");
                    break;
                case RoomType.KernelEntry:
                    res.Add("Door");
                    res.Add("Opening");
                    break;
                case RoomType.RiserShaft:
                    res.Add("rise");
                    break;
            }
            return res;
        }

        /// <summary>
        /// Sorts the contour.
        /// </summary>
        /// <returns>The contour.</returns>
        /// <param name="rawEdges">Raw edges.</param>
        private static List<Edge> SortContour(List<Edge> rawEdges)
        {
            // Builds the chain by placing each edge next to an already placed edge it touches.
            // indOfBeg marks a placed edge that starts at one end of the new edge, and indOfEnd
            // marks one that ends at one of its ends. A Beg shared with a Beg, or an End shared
            // with an End, means the new edge points the wrong way.
            var newRawEdges = new List<Edge>();
            foreach (var rawEdge in rawEdges)
            {
                if (newRawEdges.Count > 0)
                {
                    int indOfBeg = -1;
                    int indOfEnd = -1;
                    var isChanged = false;
                    for (int i = 0; i < newRawEdges.Count; i++)
                    {
                        if (newRawEdges[i].Beg == rawEdge.End)
                        {
                            indOfBeg = i;
                        }
                        if (newRawEdges[i].Beg == rawEdge.Beg)
                        {
                            indOfBeg = i;
                            isChanged = true;
                        }
                        if (newRawEdges[i].End == rawEdge.Beg)
                        {
                            indOfEnd = i;
                        }
                        if (newRawEdges[i].End == rawEdge.End)
                        {
                            indOfEnd = i;
                            isChanged = true;
                        }
                    }
                    // A wrongly pointing edge is reversed here, after the positions were found.
                    // For example, with (0,1) placed and new edge (2,1), the ends match, so the
                    // edge becomes (1,2). Its indOfEnd is 0, the last position, so it is appended,
                    // giving (0,1), (1,2).
                    if (isChanged)
                    {
                        ReverseEdge(rawEdge);
                    }
                    // The edge is appended when it touches nothing or follows the last placed
                    // edge. Otherwise it goes before the edge that starts where it ends, or after
                    // the edge that ends where it starts. For placed (1,2) and new (0,1), indOfBeg
                    // is 0 and the chain becomes (0,1), (1,2).
                    if (indOfBeg == -1 && indOfEnd == -1 || indOfEnd + 1 == newRawEdges.Count)
                    {
                        newRawEdges.Add(rawEdge);
                    }
                    else if (indOfBeg != -1)
                    {
                        newRawEdges.Insert(indOfBeg, rawEdge);
                    }
                    else if (indOfEnd != -1)
                    {
                        newRawEdges.Insert(indOfEnd + 1, rawEdge);
                    }
                }
                else
                {
                    newRawEdges.Add(rawEdge);
                }
            }
            return newRawEdges;
        }

        /// <summary>
        /// Checks the edges.
        /// </summary>
        /// <returns><c>true</c>, if edges was checked, <c>false</c> otherwise.</returns>
        /// <param name="edge1">First edge.</param>
        /// <param name="edge2">Second edge.</param>
        private static bool CheckEdges(Edge edge1, Edge edge2)
        {
            // Returns false when the two edges share an endpoint, after flipping one or both so
            // that edge1.End equals edge2.Beg; true means they do not touch. For (1,0) followed by
            // (1,2), the shared Beg flips edge1 to (0,1).
            if (edge1.End == edge2.Beg)
            {
                return false;
            }
            else if (edge1.Beg == edge2.Beg)
            {
                ReverseEdge(edge1);
                return false;
            }
            else if (edge1.End == edge2.End)
            {
                ReverseEdge(edge2);
                return false;
            }
            else if (edge1.Beg == edge2.End)
            {
                ReverseEdge(edge1);
                ReverseEdge(edge2);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reverses the edge.
        /// </summary>
        /// <param name="edge">Edge.</param>
        private static void ReverseEdge(Edge edge)
        {
            // Swaps the two endpoints of the given edge in place.
            var temp = edge.End;
            edge.End = edge.Beg;
            edge.Beg = temp;
        }

        /// <summary>
        /// Gets the group identifiers by type.
        /// </summary>
        /// <returns>The group identifiers by type.</returns>
        /// <param name="modularRawItem">Modular raw item.</param>
        /// <param name="type">Type.</param>
        public static List<int> GetGroupIdsByType(this ModularRawItem modularRawItem, string type)
        {
            if (modularRawItem == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem));
            }

            if (modularRawItem.TypeRanges == null)
            {
                throw new ArgumentNullException(nameof(modularRawItem.TypeRanges));
            }

            // Indices into TypeRanges double as indices into GroupRanges. Matching ignores case,
            // so searching ["contour", "door", "Door"] for "Door" gives [1, 2]. A null type throws
            // NullReferenceException.
            var lst = new List<int>();
            for (var i = 0; i < modularRawItem.TypeRanges.Count; i++)
            {
                if (type.Equals(modularRawItem.TypeRanges[i], StringComparison.CurrentCultureIgnoreCase))
                {
                    lst.Add(i);
                }
            }

            return lst;
        }

        /// <summary>
        /// List of ModularRawLayoutTypes.
        /// </summary>
        public static IReadOnlyList<ModularRawLayoutType> ModularRawLayoutTypes = new List<ModularRawLayoutType>
        {
            ModularRawLayoutType.Square,
            ModularRawLayoutType.DoubleL,
            ModularRawLayoutType.SingleL,
            ModularRawLayoutType.DoubleAccess,
            ModularRawLayoutType.SingleAccess,
            ModularRawLayoutType.Custom,
            ModularRawLayoutType.FreeMass
        };

        /// <summary>
        /// List of ModularFrameTypes.
        /// </summary>
        public static IReadOnlyList<ModularFrameType> ModularFrameTypes = new List<ModularFrameType>
        {
            ModularFrameType.Frame,
            ModularFrameType.Concrete,
            ModularFrameType.Corridor,
            ModularFrameType.FreeMass
        };
    }
}
