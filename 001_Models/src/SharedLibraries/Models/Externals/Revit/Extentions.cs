using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using MathNet.Spatial.Units;
using Models.Architecture.Common;
using SpatialUtils;

namespace Models.Externals.Revit
{
    public static partial class Extentions
    {
        /// <summary>
        /// Exterior walls pass through untouched, and interior walls are processed per ifcType.
        /// Within a type, parallel lines are first cut against each other so that no two overlap.
        /// Surviving collinear pieces are then joined into single walls, and their openings are
        /// carried over. The merged tuples come from new deep copies, but opening objects and the
        /// wallDef objects of cut lines are changed in place. An exception is thrown when a cut
        /// gives more than one piece, when an opening fits neither line, or when a merged line
        /// cannot be matched back to its tuple.
        /// </summary>
        public static List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)> MergeLinesByType(
            List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)> allLinesRaw,
            double eps, double angleDegreesEps)
        {
            var angleEps = Angle.FromDegrees(angleDegreesEps);

            // The exterior test uses only the kind string. Every tuple that is not exterior lands
            // in intWalls, so no input item is lost before grouping.
            var extWalls = allLinesRaw
                .Where(o => UnitWallDefRevitBase.IsExtWall(o.kind))
                .ToList();

            var intWalls = allLinesRaw
                .Where(o => !extWalls.Contains(o))
                .ToList();

            var result = new List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)>(extWalls);

            var wallsGroups = intWalls.GroupBy(x => x.ifcType).ToList();

            foreach (var group in wallsGroups)
            {
                // A type with a single wall has nothing to cut or merge against, so it is copied
                // to the result as is.
                if (group.Count() < 2)
                {
                    result.AddRange(group);

                    continue;
                }

                List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)>
                    rawList = group.ToList();


                // Each pass takes one direction class out of rawList: the first remaining line and
                // all lines parallel to it within angleEps, the first line included. The loop ends
                // once every line of the group has been placed in such a class.
                do
                {
                    var testLine = rawList[0];
                    var testLineDir = testLine.line.Direction;
                    // Sorting longest first means each line is only cut by lines at least as long
                    // as it was originally, so the longer wall keeps the shared stretch.
                    var testLines = rawList
                        .Where(o => o.line.Direction.IsParallelTo(testLineDir, angleEps))
                        .OrderByDescending(o => o.line.Length)
                        .ToList();

                    // The class is removed from rawList before processing, which guarantees the
                    // do-while makes progress. When testLines holds only the first line, the
                    // continue below still reaches the loop condition.
                    testLines.ForEach(o => rawList.Remove(o));

                    // check lines - if there are fewer than 2 items in the list then
                    // there is nothing to cut or merge

                    if (testLines.Count < 2)
                    {
                        result.AddRange(testLines);
                        continue;
                    }

                    var removeCutLines = new List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)>(); 

                    for (var i = 0; i < testLines.Count - 1; i++)
                    {
                        var cutterLine = testLines[i];
                        
                        for (var j = i+1; j < testLines.Count; j++)
                        {
                            var curData = testLines[j];

                            // The cutter is the earlier, longer line and curData is the later one.
                            // The call reports whether curData was touched and returns the part
                            // kept by the cutter (firstPart) and what is left of curData (rest).
                            var (isSplittedOrCut, firstPart, rest) = cutterLine.line.CutOrSplitOrSwallow(curData.line,
                                angleEps, eps);

                            if (isSplittedOrCut)
                            {
                                // An empty rest means curData lies wholly inside the cutter. It is
                                // dropped after the pair loops, so later cutter passes still see
                                // it.
                                if (rest.Count == 0)
                                {
                                    removeCutLines.Add(testLines[j]);
                                }
                                else if (rest.Count == 1)
                                {
                                    // With exactly one remaining piece, the line and the stored
                                    // wall path are both replaced. The path is flattened to Z = 0.
                                    curData.line = rest[0];

                                    curData.wallDef.Path = new Segment
                                    {
                                        Start = new Position { X = (float) curData.line.StartPoint.X, Y = (float) curData.line.StartPoint.Y, Z = 0f },
                                        End = new Position { X = (float) curData.line.EndPoint.X, Y = (float) curData.line.EndPoint.Y, Z = 0f }
                                    };

                                    // here we must check if opening ownership is correct (openings)
                                    // i.e. openings are still on the new line -> if not then move them to the other line

                                    var removeOpenings = new List<OpeningDefinition>();

                                    foreach (var oldOpening in curData.wallDef.Openings)
                                    {
                                        // The recomputed value is used as a fraction along the
                                        // target line, and only 0 to 1 counts as lying on it.
                                        // Openings that no longer fall on the shortened wall are
                                        // moved to the cutter wall instead.
                                        var newPosition =
                                            UpdateOpeningPositions(oldOpening.Position.X, firstPart, curData.line);

                                        if (newPosition >= 0 && newPosition <= 1)
                                        {
                                            oldOpening.Position.X = newPosition;
                                            continue;
                                        }

                                        // Openings are collected and removed after the loop,
                                        // because removing them during the foreach over the same
                                        // list would break enumeration.
                                        removeOpenings.Add(oldOpening);

                                        // find correct line
                                        newPosition = UpdateOpeningPositions(oldOpening.Position.X, firstPart,
                                            cutterLine.line);

                                        if (newPosition >= 0 && newPosition <= 1)
                                        {
                                            oldOpening.Position.X = newPosition;
                                            cutterLine.wallDef.Openings.Add(oldOpening);
                                        }
                                        else
                                        {
                                            Console.WriteLine($"Cannot map old openings to cutter line: [{cutterLine.line}]-[{oldOpening.Id}-{oldOpening.Name}/{eps}]");
                                            throw new Exception(
                                                $"Cannot map old openings to cutter line: [{cutterLine.line}]-[{oldOpening.Id}-{oldOpening.Name}/{eps}]");
                                        }
                                        
                                    }

                                    removeOpenings.ForEach(op => curData.wallDef.Openings.Remove(op));
                                    
                                    // curData is a tuple copy, so the list entry must be
                                    // overwritten for the new line to be seen by later cutters and
                                    // by the merge step.
                                    testLines[j] = curData;

                                }
                                else
                                {
                                    Console.WriteLine(
                                        $"Cannot uniquely cut a wall: obtain more than 1 line for line: [{cutterLine.line}]-[{curData.line}-Eps[{angleEps.Degrees}/]");
                                    throw new Exception(
                                        $"Cannot uniquely cut a wall: obtain more than 1 line for line: [{cutterLine.line}]-[{curData.line}-Eps[{angleEps.Degrees}/]");
                                }
                            }
                        }

                        testLines[i] = cutterLine;
                    }

                    // Swallowed lines are removed only now, so the indices i and j stayed stable
                    // during cutting.
                    removeCutLines.ForEach(o => testLines.Remove(o));
                    // Lines that touch end to end within eps are chained into paths. A path with
                    // one element is a line that connects to nothing.
                    var mergedCollinearLines = MergerSegments.CreatePathFromNotOrderedLines(testLines.Select(o => o.line).ToList(), eps);

                    foreach (var path in mergedCollinearLines)
                    {
                        if (path.Count < 2)
                        {
                            // Lines are matched back to their tuples by geometric equality within
                            // eps. A miss yields the default tuple, whose wallDef is null.
                            var findData = testLines.FirstOrDefault(o => o.line.Equals(path[0], false, eps));
                            if (findData.wallDef == null)
                            {
                                throw new Exception($"Cannot find a wall definition for line: {path[0]}");
                            }

                            result.Add(findData);
                            
                            continue;
                        }

                        var removeItems = path.Select(pt =>
                            testLines.FirstOrDefault(o => o.line.Equals(pt, false, eps))).Where(o=>o.wallDef != null).ToList();

                        if (removeItems.Count != path.Count)
                        {
                            throw new Exception("Cannot find all wall definitions");
                        }

                        // The merged line spans from the first start to the last end of the path.
                        // For example, if the path is (0,0)-(5,0) and (5,0)-(10,0) while the first
                        // wall ran (5,0) to (0,0), the angle is 180 degrees, so the line is
                        // flipped to (10,0) to (0,0) to keep the first wall's orientation.
                        var newLine = new Line2D(path[0].StartPoint, path[path.Count-1].EndPoint);
                        var dirTest = removeItems[0].line.Direction.AngleTo(newLine.Direction);
                        
                        if (dirTest.Degrees > 90)
                        {
                            newLine = new Line2D(path[path.Count - 1].EndPoint, path[0].StartPoint);  
                        }
                        
                        // The merged wall takes its identity and geometry settings from the first
                        // matched wall but its kind from the second. It is safe to read index 1
                        // because every path here has at least two lines.
                        var newWallDef = (removeItems[0].wallDef.DeepCopy(), removeItems[0].id, removeItems[0].ifcType,
                            newLine, removeItems[1].kind);

                        newWallDef.Item1.Path = new Segment
                        {
                            Start = new Position { X = (float) newLine.StartPoint.X, Y = (float) newLine.StartPoint.Y, Z = 0f },
                            End = new Position { X = (float) newLine.EndPoint.X, Y = (float) newLine.EndPoint.Y, Z = 0f }
                        };

                        
                        // The merged wall takes the tallest start and end heights among its parts.
                        newWallDef.Item1.StartHeight = removeItems.Max(o => o.wallDef.StartHeight);
                        newWallDef.Item1.EndHeight = removeItems.Max(o => o.wallDef.EndHeight);
                        newWallDef.Item1.Openings = new List<OpeningDefinition>();

                        foreach (var oldWallDef in removeItems)
                        {
                            // Each opening's X is remapped from its own old line to the merged
                            // line. The opening objects are changed in place, not copied, and a
                            // null openings list counts as empty.
                            newWallDef.Item1.Openings.AddRange(
                                (oldWallDef.wallDef.Openings ?? new List<OpeningDefinition>())
                                .Select(op =>
                                    {
                                        op.Position.X =
                                            UpdateOpeningPositions(op.Position.X, oldWallDef.line, newLine);

                                        return op;
                                    }).ToList()
                            );
                        }
                        
                        result.Add(newWallDef);
                    }
                } while (rawList.Count > 0);


            }
            
            return result;
        }
        
        /// <summary>
        /// The point is lifted to Z = 0, transformed, then rounded. The transformed Z is dropped.
        /// </summary>
        public static Point2D TransformPoint(Point2D point, CoordinateSystem translate, int rounding)
        {
            var newPointVector = translate.Transform(new Point3D(point.X, point.Y, 0));

            return new Point2D(Math.Round(newPointVector.X, rounding), Math.Round(newPointVector.Y, rounding));
        }

        /// <summary>
        /// Unlike TransformPoint, rounding happens before the transform and the result is not
        /// rounded again. Input Z is discarded, a null coordinate system only rounds, and results
        /// are narrowed to float.
        /// </summary>
        public static List<Position> TransformListOfPoints(this List<Position> points, CoordinateSystem translate, int rounding)
        {
            return points
                .Select(p => new Point3D(Math.Round(p.X, rounding), Math.Round(p.Y, rounding), 0))
                .Select(p => (translate == null) ? p : translate.Transform(p))
                .Select(p=>new Position { X = (float)p.X, Y = (float)p.Y, Z = (float)p.Z })
                .ToList();

        }

        /// <summary>
        /// The float casts can lose precision on large coordinates.
        /// </summary>
        public static Position ToPosition(Point2D pos, double elevation)
        {
            return new Position { X = (float) pos.X, Y = (float) pos.Y, Z = (float)elevation };
        }

        /// <summary>
        /// Z is ignored.
        /// </summary>
        public static Point2D ToPoint2D(Position pos)
        {
            return new Point2D(pos.X, pos.Y);
        }
        
        public static Point2D ToPoint2D(this Position pos, int rounding)
        {
            return new Point2D(Math.Round(pos.X, rounding), Math.Round(pos.Y, rounding));
        }


        public static Point3D ToPoint3D(Position pos)
        {
            return new Point3D(pos.X, pos.Y, pos.Z);
        }
        
        public static Point3D ToPoint3D(Position pos, int rounding)
        {
            return new Point3D(Math.Round(pos.X, rounding), Math.Round(pos.Y, rounding), Math.Round(pos.Z, rounding));
        }

        /// <summary>
        /// The vector's components are used directly as point coordinates.
        /// </summary>
        public static Point2D ToPoint2D(Vector2D pos)
        {
            return new Point2D(pos.X, pos.Y);
        }

        /// <summary>
        /// Only the line geometry is passed on, and the result carries no link back to the wall
        /// tuples.
        /// </summary>
        public static List<Line2D> SplitAndCutLines(List<Line2D> floorContourLines, List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)> walls, double eps, double angleDegreesEps)
        {
            var wallsLines = walls.Select(o => o.line).ToList();
            return Utils.SplitAndCutLines(floorContourLines, wallsLines, eps, angleDegreesEps);
        }

        /// <summary>
        /// Earlier entries win: a later wall is dropped if it is parallel to an earlier kept wall
        /// and either equals it within eps or lies inside it. Only the later-inside-earlier case is
        /// tested, so a short wall that comes first survives a longer one that contains it. Input
        /// order therefore matters.
        /// </summary>
        public static List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)> FilterOutDoubles(
            List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)> walls, double eps,
            double angleDegreesEps)
        {

            var angleEps = Angle.FromDegrees(angleDegreesEps);

            var forDeletion = new List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)>();

            // The last item has no later entries to compare against, so it is not used as a
            // reference.
            for (var i = 0; i < walls.Count - 1; i++)
            {
                var line = walls[i];
                // Walls already marked for deletion do not act as references, so they cannot
                // remove others.
                if (forDeletion.Contains(line))
                {
                    continue;
                }

                var test = walls
                    .Skip(i + 1)
                    .Where(tl => !forDeletion.Contains(tl) && line.line.IsParallelTo(tl.line, angleEps))
                    .Where(o => o.line.Equals(line.line, false, eps) || Utils.IsLineInLine(o.line, line.line, eps))
                    .ToList();

                forDeletion.AddRange(test);
            }

            return walls.Where(o => !forDeletion.Contains(o)).ToList();
        }

        /// <summary>
        /// Removes tested walls that are parallel to, and equal to or contained in, any prioritized
        /// wall. Prioritized walls are never removed and are not part of the returned list.
        /// </summary>
        public static List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)> FilterOutDoubles(
            List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)> testedWalls,
            List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)> prioritizedWalls,
            double eps,
            double angleDegreesEps)
        {

            var angleEps = Angle.FromDegrees(angleDegreesEps);

            var forDeletion = new List<(WallGeometry wallDef, string id, string ifcType, Line2D line, string kind)>();

            foreach (var line in testedWalls)
            {
                if (forDeletion.Contains(line))
                {
                    continue;
                }

                var test = prioritizedWalls
                    .Where(tl => line.line.IsParallelTo(tl.line, angleEps))
                    .Where(o => line.line.Equals(o.line, false, eps) || Utils.IsLineInLine(line.line, o.line, eps))
                    .ToList();

                if (test != null && test.Count > 0)
                {
                    forDeletion.Add(line);
                }
            }

            // Matching uses tuple equality, so any entry equal to a marked one is filtered out
            // too.
            return testedWalls.Where(o => !forDeletion.Contains(o)).ToList();
        }
    }
}
