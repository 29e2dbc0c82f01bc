/*
 * Extension methods that read and reshape a modular building block. They derive an apartment mix
 * from the spaces on every floor, copy one space set across all floors, restack floor levels after
 * a height change, map layouts to the floors that use them, and prune unused layouts. They also
 * export the first modular floor as a frame plan and the whole block as a reinforcement section.
 * Floor 0 is the template for space configuration, and pruning relies on the layout-to-floor map
 * built from each floor's LayoutId.
 */
using MathNet.Spatial.Euclidean;
using Models.Aggregate;
using Models.FramePlan;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.Building.Modular
{
    public static class ModularBlockExtensions
    {
        /// <summary>
        /// Get apartments division in the current model of building
        /// </summary>
        public static ApartmentDivision GetAppDivision(this ModularBlock modularBlock)
        {
            if (modularBlock == null)
                throw new ArgumentNullException(nameof(modularBlock));
            if (modularBlock.Floors == null)
                throw new ArgumentNullException(nameof(modularBlock.Floors));

            // Gathers apartment spaces from every floor, so an apartment repeated on each floor is
            // counted once per floor.
            var allApartments =
                from o in modularBlock.Floors.SelectMany(o => o.Spaces)
                where o.Type == FloorSpaceType.OneBedApartment ||
                      o.Type == FloorSpaceType.TwoBedApartment ||
                      o.Type == FloorSpaceType.ThreeBedApartment ||
                      o.Type == FloorSpaceType.StudioBedApartment
                select o;

            // The count is held as a double so the later divisions give fractions rather than
            // integer quotients. If there are no apartments it is 0, and each probability becomes
            // NaN.
            double allNum = allApartments.Count();
            var oneBedroomNum =
                (from o in allApartments
                    where o.Type == FloorSpaceType.OneBedApartment ||
                          o.Type == FloorSpaceType.StudioBedApartment
                    select o)
                .Count();
            var twoBedroomNum =
                (from o in allApartments
                    where o.Type == FloorSpaceType.TwoBedApartment
                    select o)
                .Count();
            var threeBedroomNum =
                (from o in allApartments
                    where o.Type == FloorSpaceType.ThreeBedApartment
                    select o)
                .Count();

            var res = new ApartmentDivision
            {
                Apartments = new List<Apartment>
                {
                    new Apartment
                    {
                        // Studios are folded into the one-bed share, so the three probabilities
                        // sum to 1 when apartments exist. For example, 2 one-beds, 1 studio and 1
                        // three-bed give 0.75, 0 and 0.25.
                        Probability = oneBedroomNum / allNum,
                        Type = FloorSpaceType.OneBedApartment
                    },
                    new Apartment
                    {
                        Probability = twoBedroomNum / allNum,
                        Type = FloorSpaceType.TwoBedApartment
                    },
                    new Apartment
                    {
                        Probability = threeBedroomNum / allNum,
                        Type = FloorSpaceType.ThreeBedApartment
                    }
                }
            };

            // Pod counts are filled in after construction, using the new division's default
            // AdditionalPods of 1, so the entries get 2, 3 and 4 pods.
            res.Apartments.ForEach(o => { o.PodNums = res.GetNumPods(o.Type); });

            return res;
        }

        /// <summary>
        /// Write area values for floor spaces
        /// </summary>
        public static void UpdateSpaceConfiguration(this ModularBlock modularBlock, List<FloorSpace> spaces)
        {
            if (modularBlock == null)
                throw new ArgumentNullException(nameof(modularBlock));
            if (modularBlock.Floors == null)
                throw new ArgumentNullException(nameof(modularBlock.Floors));
            if (spaces == null)
                throw new ArgumentNullException(nameof(spaces));

            // Floor 0 is the template: its core and free-space entries are kept, and every other
            // space type is replaced by the supplied list.
            var originSpaces = modularBlock.Floors[0].Spaces.Where(o => o.Type == FloorSpaceType.Core || o.Type == FloorSpaceType.FreeSpace).ToList();
            originSpaces.AddRange(spaces);
            // Areas are computed against floor 0's modules before copying; this also writes Area
            // onto the caller's FloorSpace objects.
            CalculateFloorSpaceArea(originSpaces, modularBlock.Floors[0].Modulars);

            foreach (var f in modularBlock.Floors)
                f.Spaces = new List<FloorSpace>(originSpaces.Select(m => m.CreateFloorSpace()));
        }

        public static void UpdateLevelHeight(this ModularBlock modularBlock, double height)
        {
            if (modularBlock == null)
                throw new ArgumentNullException(nameof(modularBlock));
            if (modularBlock.Floors == null)
                throw new ArgumentNullException(nameof(modularBlock.Floors));
            // Heights below ZEROLIMIT are rejected before anything changes.
            if (height < ModularConstants.ZEROLIMIT)
                throw new InvalidOperationException($"{nameof(height)} = {height} is less than {ModularConstants.ZEROLIMIT}!");

            var delta = Math.Abs(modularBlock.LevelHeight - height);

            // A change within ZEROLIMIT is ignored, leaving both the stored height and the floor
            // levels as they were.
            if (delta > ModularConstants.ZEROLIMIT)
            {
                modularBlock.LevelHeight = height;

                modularBlock.Floors[0].UpdateLevelAndHeight(0.0, height);
                // Levels are restacked from 0 upward, each floor at the previous level plus the
                // new height. For example, a height of 3.0 over three levels gives 0, 3 and 6.
                // Floors must hold at least LevelsNumber entries.
                for (var floorNum = 1; floorNum < modularBlock.LevelsNumber; floorNum++)
                    modularBlock.Floors[floorNum].UpdateLevelAndHeight(modularBlock.Floors[floorNum - 1].Level + height, height);
            }
        }

        /// <summary>
        /// Calculate area for each floor space
        /// </summary>
        public static void CalculateFloorSpaceArea(List<FloorSpace> spaces, List<Modular> modules)
        {
            if (spaces == null)
                throw new ArgumentNullException(nameof(spaces));
            if (modules == null)
                throw new ArgumentNullException(nameof(modules));

            foreach (var curFloorSpace in spaces)
            {
                // Modules are matched by SpaceId against the space's ModularIDs, and their areas
                // are summed. For example, IDs {1, 2} with module areas 10 and 12 give 22; a space
                // whose IDs match nothing gets 0.
                var spaceModules = modules.Where(o => curFloorSpace.ModularIDs.Contains(o.SpaceId)).ToList();
                if (spaceModules != null)
                    curFloorSpace.Area = spaceModules.Sum(o => o.Area);
            }
        }

        /// <summary>
        /// Get links layout ids to floor ids
        /// </summary>
        public static Dictionary<int, List<int>> GetFloorIdsByLayoutId(this ModularBlock modularBlock)
        {
            if (modularBlock == null)
                throw new ArgumentNullException(nameof(modularBlock));
            if (modularBlock.Floors == null)
                throw new ArgumentNullException(nameof(modularBlock.Floors));
            if (modularBlock.Layouts == null)
                throw new ArgumentNullException(nameof(modularBlock.Layouts));

            var res = new Dictionary<int, List<int>>();

            foreach (var curLayout in modularBlock.Layouts)
            {
                var ids = modularBlock.Floors.Where(o => o.LayoutId == curLayout.Id).Select(o => o.Id).ToList();
                // Layouts that no floor refers to are left out of the map, which
                // RemoveUnusedFloorLayout relies on. A layout Id that appears twice makes Add
                // throw.
                if (ids != null && ids.Count > 0)
                    res.Add(curLayout.Id, ids);
            }

            return res;
        }

        /// <summary>
        /// Remove not uded layout with removed floors
        /// </summary>
        public static void RemoveUnusedFloorLayout(this ModularBlock modularBlock)
        {
            if (modularBlock == null)
                throw new ArgumentNullException(nameof(modularBlock));
            if (modularBlock.Layouts == null)
                throw new ArgumentNullException(nameof(modularBlock.Layouts));

            var allLayoutIds = GetFloorIdsByLayoutId(modularBlock);

            // Equal counts mean every layout has at least one floor, so the list is rebuilt only
            // when some layouts are unused.
            if (allLayoutIds.Count != modularBlock.Layouts.Count)
            {
                var newLayouts = new List<ModularRawLayout>();

                // Kept layouts keep their original order.
                foreach (var l in modularBlock.Layouts)
                    if (allLayoutIds.ContainsKey(l.Id))
                        newLayouts.Add(l);

                modularBlock.Layouts = newLayouts;
            }
        }

        /// <summary>
        /// Get floor with modular layout
        /// </summary>
        public static ModularFloorLayoutToRevit GetGroundFloor(this ModularBlockToRevit modularBlock)
        {
            if (modularBlock == null)
                throw new ArgumentNullException(nameof(modularBlock));
            if (modularBlock.Floors == null)
                throw new ArgumentNullException(nameof(modularBlock.Floors));

            // Takes the modular-layout floor with the lowest level; First throws if the block has
            // none.
            return modularBlock.Floors.Where(o => o.Type == FloorLayoutType.ModularLayout).OrderBy(o => o.Level).First();
        }

        /// <summary>
        /// Number of modular floors
        /// Modular floor from wich modular plan is designed: it's may be the ground floor of the whole block or the first apartment floor.
        /// </summary>
        public static int GetModularFloorNumbers(this ModularBlock modularBlock)
        {
            if (modularBlock == null)
                throw new ArgumentNullException(nameof(modularBlock));
            if (modularBlock.Floors == null)
                throw new ArgumentNullException(nameof(modularBlock.Floors));

            return modularBlock.Floors.Where(o => o.Type == FloorLayoutType.ModularLayout).Count();
        }

        /// <summary>
        /// Convert first floor to frame plan
        /// </summary>
        public static FramePlan.FramePlan ConvertFirstFloorToFramePlan(this ModularBlock modularBlock, double eps = 0.01)
        {
            if (modularBlock == null)
                throw new ArgumentNullException(nameof(modularBlock));
            if (modularBlock.Floors == null)
                throw new ArgumentNullException(nameof(modularBlock.Floors));
            if (modularBlock.Layouts == null)
                throw new ArgumentNullException(nameof(modularBlock.Layouts));

            // Here the first floor is the modular-layout floor with the smallest Id, not the
            // lowest Level as in GetGroundFloor. First throws if there is no such floor or its
            // layout is missing.
            ModularFloorLayout floor = modularBlock.Floors.Where(f => f.Type == FloorLayoutType.ModularLayout).OrderBy(f => f.Id).First();

            ModularRawLayout layout = modularBlock.Layouts.First(o => o.Id == floor.LayoutId);

            FramePlan.FramePlan res = FramePlan.FramePlan.GetDefaultFramePlan();

            // Points are pooled in a set from the floor contour, the non-core module corners and
            // the core wall vertices. Each shared point therefore appears once, and later
            // FindIndex lookups give one index per point.
            HashSet<Point> rawPoints = new HashSet<Point>(floor.Contour.Nodes);
            // Only non-core module corners become columns below; core modules contribute walls
            // instead.
            List<Point> podPoints = floor.Modulars.Where(m => m.Type != ModularType.Core).ToList().SelectMany(o => o.Contour.Nodes).Distinct().ToList();
            podPoints.ForEach(p => rawPoints.Add(p));

            var podsForWalls = floor.Modulars.Where(m => m.Type == ModularType.Core).Select(o => o.UnitId).ToList();
            // Walls come from the layout units of core modules, keyed by their vertex lists and
            // tagged with a room type.
            Dictionary<List<Point>, RoomType> walls = layout.Units.Where(o => podsForWalls.Contains(o.Id)).Select(o => o.Item).ToList().SelectMany(o => o.GetWalls()).ToDictionary(k => k.Key, t => t.Value);
            List<Point> wallsPoints = walls.Keys.SelectMany(o => o).Distinct().ToList();
            wallsPoints.ForEach(p => rawPoints.Add(p));
            res.Points = rawPoints.ToList();

            // The slab outline refers to points by their index in res.Points, in contour order.
            List<int> pod = floor.Contour.Nodes.Select(p => res.Points.FindIndex(p.Equals)).ToList();

            if (pod != null && pod.Count > 0)
                res.Slab.Polygon.AddRange(pod);

            List<int> columns = podPoints.Select(p => res.Points.FindIndex(p.Equals)).ToList();
            List<Line2D> contour = floor.Contour.ToContour().LinesNotClockwise;
            
            if (columns != null && columns.Count > 0)
                columns.ForEach(p =>
                {
                    // Each column is oriented along the floor contour edge it lies on.
                    res.Columns.Add(new Column
                    {
                        Position = p,
                        Direction = GetDirection(res.Points[p], contour)
                    });
                });

            foreach(var w in walls)
            {
                // Wall polylines are also stored as point indices, keeping the wall's vertex
                // order.
                List<int> wall = w.Key.Select(o => res.Points.FindIndex(o.Equals)).ToList();
                if (wall != null && wall.Count > 0)
                    res.Walls.Add(
                        new Wall
                        {
                            Polyline = wall,
                            Type = w.Value
                        });
            }

            return res;

            // Takes the normalized direction of the first contour edge within eps of the column. A
            // column that lies on no edge defaults to the X axis (1, 0).
            Point GetDirection(Point column, List<Line2D> contourFloor)
            {
                var lines = contourFloor.Where(s => SpatialUtils.Utils.PointOnLine(s, column.ToPoints2D(), eps)).ToList();

                if (lines.Count > 0)
                {
                    var direction = lines[0].Direction.Normalize();
                    return new Point { X = direction.X, Y = direction.Y };
                }

                return new Point { X = 1.0, Y = 0.0 };
            }
        }


        public static ReinforcementService.Section ConvertToSection(this ModularBlockToRevit modularBlock)
        {
            if (modularBlock == null)
                throw new ArgumentNullException(nameof(modularBlock));
            if (modularBlock.Floors == null)
                throw new ArgumentNullException(nameof(modularBlock.Floors));

            // Each floor is converted to a level on its own, and the pile caps and foundation slab
            // are passed through as they are.
            var res = new ReinforcementService.Section
            {
                PileCaps = modularBlock.PileCaps,
                FoundationSlab = modularBlock.FoundationSlab,
                Levels = modularBlock.Floors?.Select(o => o.ConvertToLevel()).ToList()
            };

            return res;
        }

    }
}
