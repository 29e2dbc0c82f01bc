/*
 * Merges chains of end-to-end, near-parallel wall segments into single lines, and adds roof levels
 * and roof slab floors to a massing model. CreateConnectedWalls works on a copy of its input and
 * grows one chain at a time from either end. GenerateFloorLevels adds a level at the top of each
 * block's last floor. GenerateRoofSlabs calls GeneratingRoofs for each building, which adds roof
 * floors and places them at levels looked up in the building's Levels. Both model methods change
 * the given MassingDefinition in place and return that same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using Models.Architecture.Common;
using Models.Building.Modular;
using SpatialUtils;
using Level = Models.MixuseBuilding.Level;

namespace Models.Externals.Revit
{
    public static partial class Extentions
    {
        /// <summary>
        /// Returns each chain of walls with one line covering the whole chain; an empty input gives
        /// an empty result. Example: (0,0)-(1,0), (1,0)-(2,0), (2,0)-(2,1) gives the first two
        /// walls with (0,0)-(2,0), then the third wall alone with its own line.
        /// </summary>
        public static List<(List<(WallGeometry, string, string, Line2D, string)>, Line2D)> CreateConnectedWalls(List<(WallGeometry, string, string, Line2D, string)> oldPath, double eps, double angleDegreesEps)
        {
            var angleEps                     = MathNet.Spatial.Units.Angle.FromDegrees(angleDegreesEps);

            var resultPaths               = new List<(List<(WallGeometry, string, string, Line2D, string)>, Line2D)>();
            var currentPath               = new List<(WallGeometry, string, string, Line2D, string)>();
            Line2D?                                                                    newLine    = null;
            // A working copy, so taking walls out of it leaves the caller's list unchanged.
            var walls = new List<(WallGeometry, string, string, Line2D, string)>(oldPath);

            // A new chain starts only when currentPath is empty, which happens at the start and
            // after each chain is closed.
            while (walls.Count > 0)
            {
                // Выбор первой стены (незамкнутой)
                if (currentPath.Count == 0)
                {
                    (WallGeometry, string, string, Line2D, string) wall = walls.First();
                    currentPath.Add(wall);
                    // newLine always spans the chain so far; later walls are matched against its
                    // two endpoints only.
                    newLine = wall.Item4;
                    walls.Remove(wall);
                    continue;
                }

                // A wall can touch the chain with either its start or its end, so both are tested
                // within eps; only the first match at each end is considered.
                int nextWallIndex = walls.FindIndex(o => o.Item4.StartPoint.Equals(newLine.Value.EndPoint,eps) || o.Item4.EndPoint.Equals(newLine.Value.EndPoint, eps));
                int curWallIndex  = walls.FindIndex(o => o.Item4.EndPoint.Equals(newLine.Value.StartPoint,eps) || o.Item4.StartPoint.Equals(newLine.Value.StartPoint, eps));

                (WallGeometry, string, string, Line2D, string) nextWall;
                (WallGeometry, string, string, Line2D, string) curWall;

                if (nextWallIndex != -1)
                {
                    nextWall = walls[nextWallIndex];
                    // Если значения эквиваленны
                    if (nextWall.Item4.IsParallelTo(newLine.Value,angleEps))
                    {
                        // The far point of the added wall becomes the new end: its end if its
                        // start touches, otherwise its start. The chain's start point stays the
                        // same.
                        newLine = new Line2D(newLine.Value.StartPoint, walls[nextWallIndex].Item4.StartPoint.Equals(newLine.Value.EndPoint, eps) ? walls[nextWallIndex].Item4.EndPoint : walls[nextWallIndex].Item4.StartPoint);
                        currentPath.Add(walls[nextWallIndex]);
                        // Удаление добавленной стены из списка
                        walls.Remove(walls[nextWallIndex]);
                        // Restarts the search from the new end, so a chain grows forward until no
                        // parallel wall touches it.
                        continue;
                    }
                }
                if (curWallIndex != -1)
                {
                    curWall = walls[curWallIndex];
                    // Если значения эквиваленны
                    if (curWall.Item4.IsParallelTo(newLine.Value, angleEps))
                    {
                        // Grows the chain backwards. The wall goes to the front of currentPath so
                        // the list keeps the order along the line.
                        newLine = new Line2D(walls[curWallIndex].Item4.StartPoint.Equals(newLine.Value.StartPoint, eps) ? walls[curWallIndex].Item4.EndPoint : walls[curWallIndex].Item4.StartPoint, newLine.Value.EndPoint);
                        currentPath.Insert(0, walls[curWallIndex]);
                        // Удаление добавленной стены из списка
                        walls.Remove(walls[curWallIndex]);
                        continue;
                    }
                }
                
                // Neither end can grow, so the chain is closed. The next pass starts a new one
                // with the first remaining wall.
                resultPaths.Add((currentPath, newLine.Value));
                currentPath                                  = new List<(WallGeometry, string, string, Line2D, string)>();
                newLine                                      = null;
            }
            // When the last wall joins a chain, the loop ends before that chain is closed, so it
            // is stored here.
            if (currentPath.Count > 0)
            {
                resultPaths.Add((currentPath, newLine.Value));
            }
            

            return resultPaths;
        }
        /// <summary>
        /// For each building, adds one level at the top of each block's last floor. The height is
        /// the first vertex Z of the first contour plus the floor height.
        /// </summary>
        public static MassingDefinition GenerateFloorLevels(MassingDefinition massingDef, double eps)
        {
            foreach (BuildingDefinition buildingDefinition in massingDef.Buildings)
            {
                var levels = buildingDefinition.Blocks.Select(o => o.Floors.Last()).Select(fl => new Level
                {
                    Id        = -1,
                    Identity  = string.Format("Roof level {0}", Math.Round(fl.Contours[0].Polygon[0].Z + fl.Height, 3)),
                    Elevation = fl.Contours[0].Polygon[0].Z + fl.Height
                }).ToList();   
                       
                foreach (var level in levels)
                {
                    // New levels are added one at a time, so a second block with the same top
                    // height within eps is skipped too.
                    if (!buildingDefinition.Levels.Any(el => level.Elevation.Equals(el.Elevation, eps)))
                        buildingDefinition.Levels.Add(level);
                }
            }
            return massingDef;
        }
        
        /// <summary>
        /// Returns the same instance it was given, with roofs added to every building.
        /// </summary>
        public static MassingDefinition GenerateRoofSlabs(MassingDefinition massingDef, float minDistFroRevit, double eps, float angleEps)
        {
            foreach (BuildingDefinition buildingDefinition in massingDef.Buildings)
            {
                GeneratingRoofs(buildingDefinition, minDistFroRevit, eps, angleEps);
            }
            return massingDef;
        }
        public static void GeneratingRoofs(BuildingDefinition buildingDefinition, float minDistFroRevit, double eps, float angleEps)
        {
            // Together with the flag set at the end, this keeps repeated calls from adding the
            // roof floors a second time.
            if (buildingDefinition.IsRoofGenerated)
                return;
            var levels = buildingDefinition.Levels;
            // Floors of all blocks grouped by base elevation rounded to 3 decimals, in ascending
            // order. Floors whose GetPolygons gives null are left out. The list is built before
            // any roof floors are added, so those new floors are never processed themselves.
            var groups = buildingDefinition.Blocks
                .SelectMany(bl => bl.Floors)
                .GroupBy(o => Math.Round(o.Contours[0].Polygon[0].Z, 3))
                .OrderBy(o => o.Key)
                .Select(o => (o.Key, o.ToList()))
                .Select(o =>
                {
                    var polys = o.Item2.Select(p => (p, p.GetPolygons(4))).Where(p => p.Item2 != null).ToList();
                    return (o.Item1, polys);
                }).ToList();

            
            if (groups != null && groups.Count > 0)
            {
                for (int i = 0; i < groups.Count; i++)
                {
                    // Floors at one elevation but with different heights have different tops, so
                    // each height is handled on its own.
                    var curFloorGroup = groups[i].Item2.GroupBy(o => o.p.Height).ToList();
                    foreach (var group in curFloorGroup)
                    {
                        var curTopLevel     = groups[i].Item1 + group.Key;
                        // Example: base 0 and height 3 give top 3. A group whose base is 3 within
                        // eps means floors stand above, and only the uncovered part becomes roof.
                        var floorApiFloorId = groups.FindIndex(o => o.Item1.Equals(curTopLevel,eps));
                        if (floorApiFloorId != -1)
                        {
                            var higherPolys = groups[floorApiFloorId].Item2.SelectMany(o => o.Item2).ToList();
                            
                            foreach ((FloorDefinition, List<Polygon>) floorWithPolys in group)
                            {
                                // Outline of this floor minus everything standing on its top. An
                                // empty result means the floor is fully covered and gets no roof.
                                var diff = floorWithPolys.Item2.GenerateDifference(higherPolys, minDistFroRevit, angleEps, true);
                                if (diff.Count > 0)
                                {
                                    var newRoofFloor = floorWithPolys.Item1.DeepCopy();
                                    
                                    
                                    // The copy is added before its fields change. Because the
                                    // change is made to the same object, the block gets the
                                    // finished roof floor.
                                    buildingDefinition.Blocks.First(bl=>bl.Id == newRoofFloor.BlockId).Floors.Add(newRoofFloor);
                                    
                                    // min output from floorLvl
                                    float expRoofHeight = newRoofFloor.Contours[0].Polygon.Min(o => o.Z) + (float)newRoofFloor.Height;
                                    Level curExpRoofLvl = GetFloorLevel(levels, expRoofHeight, eps);
                                    
                                    // This is only a temporary Id. The renumbering at the end
                                    // replaces it.
                                    newRoofFloor.Id = newRoofFloor.Id + 1;
                                    newRoofFloor.Name                   = "Roof " + newRoofFloor.Name;
                                    newRoofFloor.LayoutId = Guid.Empty;
                                    newRoofFloor.LayoutCS               = null;
                                    newRoofFloor.Units.Clear();
                                    newRoofFloor.IsRoof                 = true;
                                    newRoofFloor.Height                 = ParapetHeight;
                                    // Each remaining area becomes a roof contour and its holes
                                    // become openings. All vertices are placed at the matched
                                    // level's elevation.
                                    newRoofFloor.Roofs = diff.Select(o => new FloorContourDefinition()
                                    {
                                        Polygon = o.Contour.LinesNotClockwise.Select(p => new Position() { X = (float)p.StartPoint.X, Y = (float)p.StartPoint.Y, Z = (float)curExpRoofLvl.Elevation }).ToList(),
                                        Openings = o.Holes.Select(op => new OpeningSlabDefinition()
                                        {
                                            Polygon =  op.LinesNotClockwise.Select(p => new Position() { X = (float)p.StartPoint.X, Y = (float)p.StartPoint.Y, Z = (float)curExpRoofLvl.Elevation }).ToList()
                                        }).ToList()
                                    }).ToList();
                                    // A roof floor keeps its outline in Roofs only.
                                    newRoofFloor.Contours.Clear();
                                }
                            }

                        }
                        else
                        {
                            // Nothing stands on this top, so each floor's whole contour is copied
                            // as its roof.
                            foreach ((FloorDefinition, List<Polygon>) p in group)
                            {
                                // min output from floorLvl
                                var newRoofFloor = p.Item1.DeepCopy();
                                float expRoofHeight = newRoofFloor.Contours[0].Polygon.Min(o => o.Z) + (float)newRoofFloor.Height;
                                Level curExpRoofLvl = GetFloorLevel(levels, expRoofHeight, eps);
                                
                                
                                
                                
                                
                                buildingDefinition.Blocks.First(bl=>bl.Id == newRoofFloor.BlockId).Floors.Add(newRoofFloor);
                                newRoofFloor.Id      = newRoofFloor.Id + 1;
                                newRoofFloor.Name    = "Roof " + newRoofFloor.Name;
                                newRoofFloor.LayoutId = Guid.Empty;
                                newRoofFloor.LayoutCS = null;
                                newRoofFloor.Units.Clear();
                                newRoofFloor.IsRoof  = true;
                                // This branch uses a fixed height of 3, while the covered branch
                                // uses ParapetHeight.
                                newRoofFloor.Height  = 3;
                                newRoofFloor.Roofs   = newRoofFloor.Contours.ToList();

                                newRoofFloor.Contours.Clear();
                                // The copied contours keep the floor's own Z, so they are moved to
                                // the matched level here.
                                newRoofFloor.CorrectElevation((float)curExpRoofLvl.Elevation);
                            }
                            
                        }
                    }
                }
                
                
                // Roof floors were appended at the end, so each block is sorted by elevation and
                // Ids are renumbered 0, 1, 2, and so on.
                buildingDefinition.Blocks.ForEach(bl =>
                {
                    bl.Floors = bl.Floors.OrderBy(o => o.GetElevation()).ToList();
                    for (int i = 0; i < bl.Floors.Count; i++)
                    {
                        bl.Floors[i].Id = i;
                    }
                });
            }
            // Set even when there were no groups, so a building without usable polygons is not
            // tried again.
            buildingDefinition.IsRoofGenerated = true;
        }
    }
}
