/*
 * Builds Revit slab and wall definitions for every building in a massing definition and appends
 * them to each building's Slabs and Walls lists. GenerateSlabsAndWalls walks each building's
 * blocks and floors and finds each floor's level by elevation. It then either builds the floor's
 * elements with CreateFloorElements or, when the floor's layout was already built on another
 * level, deep-copies that earlier result and moves it to the new level. CreateFloorElements makes
 * slabs from contours plus parapet walls for roofs, or unit and external walls for other floors,
 * and numbers them from a base derived from the level. FixDoubledIds then renumbers ids that
 * repeat within a level.
 */
using MathNet.Spatial.Euclidean;
using Models.Architecture.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SpatialUtils;
using Level = Models.MixuseBuilding.Level;
using Schema = System.Collections.Generic.List<System.Collections.Generic.List<string>>;
using Models.Architecture;
using System.Windows;

namespace Models.Externals.Revit
{

    public static partial class Extentions
    {
        public static MassingDefinition GenerateSlabsAndWalls(MassingDefinition massingDef, double eps, double angleDegreesEps)
        {
            foreach (var block in massingDef.Buildings)
            {
                var lvls = block.Levels; 
                // Unit walls are computed once per building and shared by every floor that builds
                // its elements fresh.
                var unitsWithWallIds = GetUnitsWithWalls(GetUnitsByBuilding(block, massingDef.Units), eps);

                // Caches the first elements built for each non-empty layout id, with the level
                // they were built on, so later floors with the same layout copy them instead of
                // regenerating; the wall list is the unnamed second tuple item, read back as
                // Item2.
                var layoutsWithLevel = new Dictionary<Guid, (List<SlabDefinitionV2> Slabs, List<WallDefinitionV2>, Level Lvl)>();

                var cs = new CoordinateSystem();
                // Distinct elevations of the roof floors across all blocks of the building.
                var allRoofLevels = block.Blocks.SelectMany(o => o.Floors).Where(o => o.IsRoof).Select(o => o.GetFloorElevation()).Distinct().ToList();
                // Keeps only non-roof floors whose elevation equals some roof elevation, grouped
                // by that elevation and sorted ascending; these are floors that sit level with a
                // roof elsewhere in the building.
                var floorLevels = block.Blocks.SelectMany(o => o.Floors).Where(o => !o.IsRoof).Select(o => (Item: o, Elevation: o.GetFloorElevation())).GroupBy(o => o.Elevation).Where(o => allRoofLevels.Contains(o.Key)).Select(o => (o.Key, Floors: o.Select(oo => oo.Item).ToList())).OrderBy(o => o.Key).ToList();
                var fullSizeContours = new List<(float Elevation, List<Contour> Contours)>();
                foreach (var (Elevation, Floors) in floorLevels) {
                    // Flattens each floor contour's outer polygon and any opening polygons into
                    // separate 2D contours; a null Openings list contributes nothing.
                    var floorSizeContour = Floors.SelectMany(o => o.Contours).Select(o => new List<List<Position>>() { o.Polygon }.Concat(o.Openings?.Select(op => op.Polygon) ?? new List<List<Position>>())).SelectMany(o => o).Select(polygonInv => new Contour(polygonInv.Select(o => ToPoint2D(o)).ToList())).ToList();
                    fullSizeContours.Add((Elevation, floorSizeContour));
                }

                foreach (var bd in block.Blocks)
                {
                    string bdPref = block.GetPrefix() + "-" + bd.GetPrefix() + "]";

                    Level lvl = null;
                    foreach (var floor in bd.Floors)
                    {
                        string lvlPref = $"{bdPref}-{floor.GetPrefix()}";
                        var elev = floor.GetFloorElevation();
                        // Roof floors receive every collected contour at roof elevations, which
                        // CreateFloorElements uses to drop parapet edges lying on those floor
                        // outlines; non-roof floors get an empty list.
                        var shiftInv = floor.IsRoof ? fullSizeContours.Where(o => allRoofLevels.Contains(o.Elevation)).SelectMany(o => o.Contours).ToList() : new List<Contour> { };  

                        lvl = GetFloorLevel(lvls, elev, eps);
                        if (floor.LayoutId != Guid.Empty)
                        {
                            if (layoutsWithLevel.TryGetValue(floor.LayoutId, out var layLvl))
                            {
                                // The difference in level ids decides how far the copied ids move.
                                // For example, a layout first built on level 2 and reused on level
                                // 5 gives a shift of 3, so each copied id grows by 3 times
                                // MagicLevelShiftId.
                                var levelShift = lvl.Id - layLvl.Lvl.Id;
                                // Copies are deep so that changing ids and levels leaves the
                                // cached and already added elements untouched.
                                var slabs = layLvl.Slabs?.Select(o => (SlabDefinitionV2)o.DeepCopy()).ToList();
                                var wals = layLvl.Item2?.Select(o => (WallDefinitionV2)o.DeepCopy()).ToList();

                                // Adding the shift keeps copied ids inside the new level's id
                                // range, because CreateFloorElements starts each level's ids at
                                // MagicLevelShiftId times the level id.
                                slabs.ForEach(o => { o.Id += levelShift * MagicLevelShiftId; o.Location.Level = lvl.Id; });
                                // Walls also take the new level's elevation, rounded as in
                                // CreateFloorElements; slabs only change level.
                                wals.ForEach(o => { o.Id += levelShift * MagicLevelShiftId; o.Location.Level = lvl.Id; o.Elevation = (float)Math.Round(lvl.Elevation, MagicRounding); });

                                if (slabs != null)
                                    block.Slabs.AddRange(slabs);
                                if (wals != null)
                                    block.Walls.AddRange(wals);
                            }
                            else
                            {
                                var (slabs, walls) = CreateFloorElements(lvlPref, bd.Id, lvl, floor, unitsWithWallIds, "Slab", block.UnitsPreset?.DefaultAssets?.Slab ?? string.Empty, block.UnitsPreset?.DefaultAssets?.WallExternal ?? string.Empty, block.UnitsPreset?.DefaultAssets?.WallInternal ?? string.Empty, SlabThinckness, ExtWallThickness, IntWallThickness, shiftInv, eps, angleDegreesEps);
                                if (slabs != null)
                                    block.Slabs.AddRange(slabs);
                                if (walls != null)
                                    block.Walls.AddRange(walls);

                                // Only a freshly built layout is cached, so the level stored is
                                // the one the layout was first built on.
                                layoutsWithLevel.Add(floor.LayoutId, (slabs, walls, lvl));
                            }
                        }
                        else
                        {
                            // Floors without a layout id are always built fresh and never cached.
                            var (slabs, walls) = CreateFloorElements(lvlPref, bd.Id, lvl, floor, unitsWithWallIds, "Slab", block.UnitsPreset?.DefaultAssets?.Slab ?? string.Empty, block.UnitsPreset?.DefaultAssets?.WallExternal ?? string.Empty, block.UnitsPreset?.DefaultAssets?.WallInternal ?? string.Empty, SlabThinckness, ExtWallThickness, IntWallThickness, shiftInv, eps, angleDegreesEps);
                            if (slabs != null)
                                block.Slabs.AddRange(slabs);
                            if (walls != null)
                                block.Walls.AddRange(walls);
                        }
                    }
                }

                // Ids only need to be unique within a level, so slabs are grouped by level before
                // repeated ids are resolved; walls are handled separately in the same way.
                FixDoubledIds(block.Slabs.Select(o => (IItemId)o).GroupBy(o => o.Location.Level).ToList());
                FixDoubledIds(block.Walls.Select(o => (IItemId)o).GroupBy(o => o.Location.Level).ToList());
            }

            return massingDef;
        }

        /// <summary>
        /// Within each level group, keeps the first item of each repeated id and gives the others
        /// fresh ids counting up from the group's maximum plus one. For example, ids 5, 5, 7 become
        /// 5, 8, 7.
        /// </summary>
        private static void FixDoubledIds(List<System.Linq.IGrouping<int, IItemId>> grSl)
        {
            foreach (var s in grSl)
            {
                var grList = s.GroupBy(o => o.Id).Where(o => o.Count() > 1).ToList();
                if (grList.Count > 0)
                {
                    var newId = s.Max(o => o.Id) + 1;
                    foreach (var gr in grList)
                    {
                        foreach (var item in gr.Skip(1))
                        {
                            item.Id = newId;
                            newId++;
                        }
                    }
                }
            }
        }

        public static (List<SlabDefinitionV2> Slabs, List<WallDefinitionV2>) CreateFloorElements(string prefix, int blockId, Level lvl, FloorDefinition floor, Dictionary<Guid, (UnitItem, List<(UnitWallDef2Revit, List<UnitOpeningDefRevit>, Line2D Line)>)> unitItemsWithWalls, string function, string slabIdentity, string extWallIdentity, string intWallIdentity, float slabThickness, float extWallThickness, float intWallThickness, List<Contour> adjustedContours, double eps, double angleDegreesEps)
        {
            // Roof floors take their slabs from Roofs, other floors from Contours; a null list
            // yields no slabs.
            var contourDefToSlabgeomDef = floor.IsRoof ? floor.Roofs : floor.Contours;
            // Each slab starts with its list index as id, replaced at the end of this method; roof
            // slabs get the function prefixed with "Roof-".
            var defs = (contourDefToSlabgeomDef ?? new List<FloorContourDefinition>()).
                Select((o, ind) => new SlabDefinitionV2 { Id = ind, LayoutId = floor.LayoutId, Function = floor.IsRoof? "Roof-" + function: function, Location = new DefinitionLocation
                {
                    Block = blockId,
                    Level = lvl.Id,
                }, Geometry = GetSlabGeometry(slabIdentity, slabThickness), IsRoof = floor.IsRoof,
                }).ToList();

            for (int i = 0; i < (contourDefToSlabgeomDef is not null ? contourDefToSlabgeomDef.Count : 0); i++)
            {
                // The contour's own polygon and openings replace whatever geometry GetSlabGeometry
                // produced.
                defs[i].Geometry.Polygon = contourDefToSlabgeomDef[i].Polygon;
                defs[i].Geometry.Openings = contourDefToSlabgeomDef[i].Openings;
            }

            var cs = new CoordinateSystem();
            var extWallAssembly = GetWallAssembly(extWallIdentity, extWallThickness);
            var intWallAssembly = GetWallAssembly(intWallIdentity, intWallThickness);

            var wallDefs = new List<WallDefinitionV2>();
            var elevation = (float)Math.Round(lvl.Elevation, MagicRounding);
            var location = new DefinitionLocation
            {
                Block = blockId,
                Level = lvl.Id,
            };

            if (floor.IsRoof)
            {
                // Roof walls are built from the roof contours with the external assembly and the
                // floor height.
                var groups = GenerateRoofWalls(prefix, cs, contourDefToSlabgeomDef, new List<(WallGeometry, string, string, Line2D, string)>(), extWallAssembly, WallBinding.Middle, floor.Height, eps, angleDegreesEps);

                var al = adjustedContours.Select(o => o.LinesNotClockwise).SelectMany(o => o).ToList();
                // Removes parapet candidates whose line lies within any edge of the adjusted
                // contours, within eps.
                groups = groups.Where(o => al.All(ll => !SpatialUtils.Utils.IsLineInLine(o.Item3, ll, eps))).ToList();
                wallDefs.AddRange(groups.Select((o, ind) => GetWAllDefV2(lvl, floor, location, o, "Parapet", elevation, ind)).ToList());
            }
            else
            {
                // Non-roof floors yield four wall groups; each is passed through AddWallGeometry
                // and tagged with its own function name below.
                var (internalUnitWalls, externalUnitWalls, externalDefaultWalls, externalWalls) = GenerateFloorWalls(prefix, cs, floor.Contours, floor.Units, unitItemsWithWalls, extWallAssembly, intWallAssembly, floor.Height, eps, angleDegreesEps);

                var InternalUnitWallGeomDef = AddWallGeometry(internalUnitWalls);
                wallDefs.AddRange(InternalUnitWallGeomDef.Select((o, ind) => GetWAllDefV2(lvl, floor, location, o, "InternalUnitWall", elevation, ind)).ToList());

                InternalUnitWallGeomDef = AddWallGeometry(externalUnitWalls);
                wallDefs.AddRange(InternalUnitWallGeomDef.Select((o, ind) => GetWAllDefV2(lvl, floor, location, o, "ExternalUnitWall", elevation, ind)).ToList());

                InternalUnitWallGeomDef = AddWallGeometry(externalDefaultWalls);
                wallDefs.AddRange(InternalUnitWallGeomDef.Select((o, ind) => GetWAllDefV2(lvl, floor, location, o, "ConnectedExternalWall", elevation, ind)).ToList());

                InternalUnitWallGeomDef = AddWallGeometry(externalWalls);
                wallDefs.AddRange(InternalUnitWallGeomDef.Select((o, ind) => GetWAllDefV2(lvl, floor, location, o, "ExternalWall", elevation, ind)).ToList());
            }

            int index = 0;
            // Slabs and then walls are numbered consecutively from this base, replacing the
            // per-group indexes given earlier. For example, on level 3 with two slabs and four
            // walls, slabs get 3M and 3M+1 and walls 3M+2 to 3M+5, where M is MagicLevelShiftId.
            int baseIndex = MagicLevelShiftId * lvl.Id;
            defs.ForEach(o => { o.Id = baseIndex + index++; });
            wallDefs.ForEach(o => { o.Id = baseIndex + index++; });
            return (defs, wallDefs); 
        }

        /// <summary>
        /// Places a generated wall at the floor's elevation and fills in the fields tied to the
        /// floor. Every wall from one CreateFloorElements call receives the same DefinitionLocation
        /// instance.
        /// </summary>
        private static WallDefinitionV2 GetWAllDefV2(Level lvl, FloorDefinition floor, DefinitionLocation location, (WallGeometry, string, Line2D) wallGeom, string wallType, float elevation, int id)
        {
            // Both path ends are set to the elevation before conversion, since GenerateWallDef
            // reads Elevation from the path start.
            wallGeom.Item1.Path.Start.Z = elevation;
            wallGeom.Item1.Path.End.Z = elevation;
            var wallDef = GenerateWallDef(wallGeom.Item2, wallGeom.Item1, wallType, id);
            wallDef.Id = id;
            wallDef.LayoutId = floor.LayoutId;
            wallDef.Function = wallType;
            wallDef.Location = location;
            wallDef.IsRoof = floor.IsRoof;
            // The second tuple item serves as the model mark, overwriting the value
            // GenerateWallDef already set from the same item.
            wallDef.ModelMark = wallGeom.Item2;
            return wallDef;
        }

        /// <summary>
        /// Converts wall geometry into the flat definition: the path becomes two [x, y] pairs,
        /// height comes from StartHeight, orientation from the face vector, and missing openings
        /// become an empty list.
        /// </summary>
        private static WallDefinitionV2 GenerateWallDef(string modelMark, WallGeometry wallDef, string wallType, int index)
        {
            WallDefinitionV2 res = new WallDefinitionV2
            {
                Openings = wallDef.Openings?.Select(op => ConvertOpening(op)).ToList() ?? new List<UnitOpeningDefRevit>(),
                Geom = new List<List<float>> {
                    new List<float>
                    {
                        wallDef.Path.Start.X,
                        wallDef.Path.Start.Y,
                    },
                    new List<float>
                    {
                        wallDef.Path.End.X,
                        wallDef.Path.End.Y,
                    } },
                NonRoomBounding = false,
                Type = wallType,
                Category = -1L,
                IsRoomBounding = true,
                BaseOffset = 0,
                UserHeight = wallDef.StartHeight,
                IsGenerate = wallDef.IsGenerate,
                AssetIdentity = wallDef.Assembly.Identity,

                Id = index,
                IsInsideGroup = false,
                ElementId = null,
                ModelMark = modelMark,
                Assembly = wallDef.Assembly,
                Elevation = wallDef.Path.Start.Z,
                Orientation = new Position
                {
                    X = wallDef.FaceVector.X,
                    Y = wallDef.FaceVector.Y,
                    Z = wallDef.FaceVector.Z,
                }
            };

            return res;
        }
    }
}
