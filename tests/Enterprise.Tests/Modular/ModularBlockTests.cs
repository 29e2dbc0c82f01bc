/*
 * Covers the modular block model end to end: apartment shares, rejecting blocks with no floors,
 * editing level height and space configuration, dropping unused layouts, and converting to the
 * Revit-side block, a frame plan and a section. It also reads raw layout items and checks geometry
 * helpers for frames, widths, contour and opening segments, pod codes and parapet lengths. The
 * static Rect, Space, Pod and RawItem helpers are internal so ModularBuildingTests can build its
 * floors from them. Pods carry both an Id and a SpaceId, and spaces list the SpaceId values they
 * cover.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Building.Modular;
using TransferRotation = Models.Building.Residential.TransferRotation;
using Edge = Models.FloorPlan.Initial.Edge;
using Models.FramePlan;
using Models.Scenarios.Cost;
using Xunit;
using Position = Models.Architecture.Common.Position;
using ModularPod = Models.Building.Modular.Modular;
using Point = Models.Aggregate.Point;
using Polygon = Models.Aggregate.Polygon;

namespace Enterprise.Tests.Modular
{
    public class ModularBlockTests
    {
        /// <summary>
        /// Nodes go (x1,y1), (x2,y1), (x2,y2), (x1,y2), so the sides taken from them start with the
        /// bottom one.
        /// </summary>
        internal static Polygon Rect(double x1, double y1, double x2, double y2)
        {
            return new Polygon { Nodes = new List<Point> { new Point(x1, y1), new Point(x2, y1), new Point(x2, y2), new Point(x1, y2) } };
        }

        internal static FloorSpace Space(FloorSpaceType type, params int[] modularIds)
        {
            return new FloorSpace { Type = type, ModularIDs = modularIds.ToList() };
        }

        /// <summary>
        /// UnitId is set equal to id; area defaults to 0, which is what the pods in the frame-plan
        /// and geometry tests use.
        /// </summary>
        internal static ModularPod Pod(int id, int spaceId, ModularType type, Polygon contour, double area = 0)
        {
            return new ModularPod { Id = id, SpaceId = spaceId, UnitId = id, Type = type, Contour = contour, Area = area };
        }

        [Fact]
        public void GetAppDivisionGivesTheSharesOfOneTwoAndThreeBedApartments()
        {
            var block = new ModularBlock
            {
                Floors = new List<ModularFloorLayout>
                {
                    new ModularFloorLayout { Spaces = new List<FloorSpace> { Space(FloorSpaceType.OneBedApartment), Space(FloorSpaceType.TwoBedApartment), Space(FloorSpaceType.ThreeBedApartment), Space(FloorSpaceType.Core) } },
                    new ModularFloorLayout { Spaces = new List<FloorSpace> { Space(FloorSpaceType.StudioBedApartment), Space(FloorSpaceType.OneBedApartment), Space(FloorSpaceType.TwoBedApartment) } }
                }
            };

            // Only one-, two- and three-bed types come out, in that order; studios and the core
            // give no entry, and asking for Core pods returns 0. The expected shares 1/2, 1/3 and
            // 1/6 sum to one.
            var division = block.GetAppDivision();

            Assert.Equal(new[] { FloorSpaceType.OneBedApartment, FloorSpaceType.TwoBedApartment, FloorSpaceType.ThreeBedApartment }, division.Apartments.Select(a => a.Type));
            Assert.Equal(new[] { 0.5, 1.0 / 3, 1.0 / 6 }, division.Apartments.Select(a => a.Probability));
            Assert.Equal(new[] { 2, 3, 4 }, division.Apartments.Select(a => a.PodNums));
            Assert.Equal(0, division.GetNumPods(FloorSpaceType.Core));
        }

        [Fact]
        public void BlockMethodsRejectABlockWithoutFloors()
        {
            var block = new ModularBlock();

            // A block with null Floors throws ArgumentNullException from both GetAppDivision and
            // UpdateLevelHeight, as does a null block; a negative count passed to
            // ApartmentDivision is out of range.
            Assert.Throws<ArgumentNullException>(() => block.GetAppDivision());
            Assert.Throws<ArgumentNullException>(() => ((ModularBlock)null).GetAppDivision());
            Assert.Throws<ArgumentNullException>(() => block.UpdateLevelHeight(3.0));
            Assert.Throws<ArgumentOutOfRangeException>(() => new ApartmentDivision(-1));
        }

        [Fact]
        public void EditingABlockUpdatesLevelsSpacesAndLayouts()
        {
            // Every floor shares layout 7 and has three 18 m² pods; the spaces reference those
            // pods by their SpaceIds 10, 11 and 12, and space 12 is the core.
            ModularFloorLayout Floor(int id, int layoutId)
            {
                return new ModularFloorLayout
                {
                    Id = id,
                    LayoutId = layoutId,
                    Modulars = new List<ModularPod> { Pod(1, 10, ModularType.Cuboid, Rect(0, 0, 3, 6), 18), Pod(2, 11, ModularType.Cuboid, Rect(3, 0, 6, 6), 18), Pod(3, 12, ModularType.Core, Rect(6, 0, 9, 6), 18) },
                    Spaces = new List<FloorSpace> { Space(FloorSpaceType.Core, 12), Space(FloorSpaceType.OneBedApartment, 10) }
                };
            }
            var block = new ModularBlock
            {
                LevelHeight = 3.0,
                Floors = new List<ModularFloorLayout> { Floor(1, 7), Floor(2, 7), Floor(3, 7) },
                Layouts = new List<ModularRawLayout> { new ModularRawLayout { Id = 7 }, new ModularRawLayout { Id = 8 } }
            };

            // The level height first restacks floors at index × 3.5 and sets every pod's height.
            // The new configuration then swaps the one-bed space over 10 for a two-bed over 10 and
            // 11, leaving the core in place.
            block.UpdateLevelHeight(3.5);
            block.UpdateSpaceConfiguration(new List<FloorSpace> { Space(FloorSpaceType.TwoBedApartment, 10, 11) });

            Assert.Equal(new[] { 0.0, 3.5, 7.0 }, block.Floors.Select(f => f.Level));
            Assert.All(block.Floors[2].Modulars, m => Assert.Equal(3.5, m.Height));
            // Space areas are the sums of their pods: core 18, two-bed 18 + 18 = 36. One flat of
            // the new type remains and none of the old.
            Assert.Equal(new[] { 18.0, 36.0 }, block.Floors[1].Spaces.Select(s => s.Area));
            Assert.Equal(1, block.Floors[2].CalculateFlats(FloorSpaceType.TwoBedApartment));
            Assert.Equal(0, block.Floors[2].CalculateFlats(FloorSpaceType.OneBedApartment));
            // All three floors are grouped under layout 7; layout 8 has no floor, so
            // RemoveUnusedFloorLayout drops it.
            Assert.Equal(new[] { 1, 2, 3 }, block.GetFloorIdsByLayoutId()[7]);

            block.RemoveUnusedFloorLayout();
            Assert.Equal(new[] { 7 }, block.Layouts.Select(l => l.Id));
            // A zero level height is rejected with InvalidOperationException, unlike the
            // ArgumentNullException raised for missing floors.
            Assert.Throws<InvalidOperationException>(() => block.UpdateLevelHeight(0));

            var toRevit = ModularBlockToRevit.TransformModularBlock(block);
            // After floor 1 is marked as basement, the ground floor is floor 2 and only two levels
            // are counted.
            toRevit.Floors[0].Type = FloorLayoutType.BasementLayout;
            Assert.Equal(2, toRevit.GetGroundFloor().Id);
            Assert.Equal(2, toRevit.LevelsNumber);
        }

        [Fact]
        public void FirstFloorBecomesAFramePlanAndTheBlockARcSection()
        {
            var floor = new ModularFloorLayout
            {
                Id = 1,
                LayoutId = 5,
                Level = 0,
                Contour = Rect(0, 0, 6, 3),
                Modulars = new List<ModularPod> { Pod(1, 1, ModularType.Cuboid, Rect(0, 0, 3, 3)), Pod(2, 1, ModularType.Cuboid, Rect(3, 0, 6, 3)) },
                Spaces = new List<FloorSpace>()
            };
            // DeepCopy gives an independent floor: changing the copy's Id and Level leaves the
            // original at level 0. The section levels 3.0 then 0.0 show this and follow the order
            // of Floors.
            var upper = floor.DeepCopy();
            upper.Id = 2;
            upper.Level = 3.0;
            var block = new ModularBlock { Floors = new List<ModularFloorLayout> { upper, floor }, Layouts = new List<ModularRawLayout> { new ModularRawLayout { Id = 5, Units = new List<ModularRawUnit>() } } };

            // The two 3 × 3 pods share two corners, so the test expects six distinct points, six
            // columns, a slab over points 0–3 and no walls.
            var plan = block.ConvertFirstFloorToFramePlan();

            Assert.Equal(6, plan.Points.Count);
            Assert.Equal(new[] { 0, 1, 2, 3 }, plan.Slab.Polygon);
            Assert.Equal(6, plan.Columns.Count);
            // The column at the shared (3,0) corner points along X, with an X component of
            // magnitude 1 and no Y component.
            var midColumn = plan.Columns.Single(c => plan.Points[c.Position].Equals(new Point(3, 0)));
            Assert.Equal(1.0, Math.Abs(midColumn.Direction.X), 6);
            Assert.Equal(0.0, midColumn.Direction.Y, 6);
            Assert.Empty(plan.Walls);

            var section = ModularBlockToRevit.TransformModularBlock(block).ConvertToSection();
            Assert.Equal(new[] { 3.0, 0.0 }, section.Levels.Select(l => l.Elevation));
            Assert.Empty(section.PileCaps);
        }

        /// <summary>
        /// Points, edges, groups and types are parallel ranges: edges index points, each group
        /// lists edge indices, and the group's type string sits at the same index in TypeRanges.
        /// </summary>
        internal static ModularRawItem RawItem(List<Point> points, List<Edge> edges, List<List<int>> groups, List<string> types)
        {
            return new ModularRawItem { PointRanges = points, EdgeRanges = edges, GroupRanges = groups, TypeRanges = types };
        }

        [Fact]
        public void RawItemsGiveCopiesTypesAndSortedWallContours()
        {
            var points = new List<Point> { new Point(0, 0), new Point(2, 0), new Point(2, 2), new Point(0, 2) };
            // the room's last edge does not join the one before it: the contour has to be sorted
            var edges = new List<Edge> { new Edge { Beg = 1, End = 2 }, new Edge { Beg = 2, End = 3 }, new Edge { Beg = 0, End = 1 } };
            var item = RawItem(points, edges, new List<List<int>> { new List<int> { 0, 1, 2 }, new List<int> { 1 } }, new List<string> { "Contour", "Door" });

            // The Contour group becomes a Kernel room and the Door group a KernelEntry. The
            // contour's edges are chained from 0-1, so its points run (0,0), (2,0), (2,2), (0,2);
            // the door's single edge 2-3 gives (2,2), (0,2). With only a Door group, GetWalls
            // returns nothing.
            var walls = item.GetWalls();

            Assert.Equal(new[] { RoomType.Kernel, RoomType.KernelEntry }, walls.Values);
            Assert.Equal(new[] { 0.0, 2.0, 2.0, 0.0 }, walls.Keys.First().Select(p => p.X));
            Assert.Equal(new[] { new Point(2, 2), new Point(0, 2) }, walls.Keys.Last());
            Assert.Empty(RawItem(points, edges, new List<List<int>> { new List<int> { 1 } }, new List<string> { "Door" }).GetWalls());

            // CreateItem copies the point objects, so editing the copy leaves the item untouched,
            // and it keeps all three edges; null edge and group ranges make it throw
            // ArgumentNullException.
            var copy = item.CreateItem();
            copy.PointRanges[0].X = 9;
            Assert.Equal(0, item.PointRanges[0].X);
            Assert.Equal(3, copy.EdgeRanges.Count);

            var lift = RawItem(points, edges, new List<List<int>>(), new List<string> { "Lift", "bedroom", "loggy", "sauna", null });
            Assert.True(lift.HasLift());
            Assert.False(lift.HasStair());
            Assert.True(lift.HasBedRoom());
            // Type strings map case by case: 'bedroom' to Bedroom and 'loggy' to Balcony, while
            // 'Lift', 'sauna' and null all give Unknown, even though HasLift finds 'Lift'.
            Assert.Equal(new[] { EdgeGroupEnum.Unknown, EdgeGroupEnum.Bedroom, EdgeGroupEnum.Balcony, EdgeGroupEnum.Unknown, EdgeGroupEnum.Unknown }, lift.GetTypeRangesAsEnum());
            Assert.Throws<ArgumentNullException>(() => RawItem(points, null, null, new List<string>()).CreateItem());
        }

        [Fact]
        public void GeometryHelpersGiveFramesWidthsAndSegments()
        {
            // The frame keeps Origin as given and normalises VectorX (0,2) to the unit Y
            // direction; the Z axis has a Z component of 1.
            var frame = ModularExtensions.CoordinateSystems(new TransferRotation { Origin = new Point(1, 2), VectorX = new Point(0, 2), VectorY = new Point(-3, 0) });
            Assert.Equal(1.0, frame.Origin.X);
            Assert.Equal(2.0, frame.Origin.Y);
            Assert.Equal(1.0, frame.XAxis.Y, 9);
            Assert.Equal(1.0, frame.ZAxis.Z, 9);

            var contour = new Polygon { Nodes = new List<Point> { new Point(0, 0), new Point(4.12346, 1), new Point(2, 3.5) } };
            // The X width, 4.12346 − 0, comes back rounded to four decimals; the Y width, 3.5 − 0,
            // is unchanged.
            Assert.Equal(4.1235, contour.GetWidthInX());
            Assert.Equal(3.5, contour.GetWidthInY(1));

            var pod = Pod(1, 1, ModularType.Cuboid, contour);
            var core = Pod(2, 1, ModularType.Core, contour);
            // Cuboid pods count as pods and Core ones as cores, and a core's usage is Waiting.
            Assert.True(pod.IsPod());
            Assert.False(pod.IsCore());
            Assert.True(core.IsCore());
            Assert.Equal(UsageType.Waiting, core.GetUsage());

            var positions = new List<Position>
            {
                new Position { X = 1, Y = 1 }, new Position { X = 5, Y = 1 }, new Position { X = 5, Y = 4 }
            };
            var opening = new List<List<Position>> { new List<Position> { positions[1], positions[2] } };
            // The positions form a closed contour of three points; the opening reuses points 1 and
            // 2.
            var definition = new ModularDefinition(1, ModularType.Cuboid, positions, 3f, opening);

            // The segments reference the given Position objects rather than copies, and the last
            // one closes the loop from point 2 back to point 0.
            var segments = definition.GetContourSegments();
            Assert.Equal(3, segments.Count);
            Assert.Same(positions[2], segments[2].Start);
            Assert.Same(positions[0], segments[2].End);
            // The opening's two points give two segments. The expected 4 and 3 are positions[1].X
            // and positions[2].Y less the 1 of positions[0], which matches measuring from the
            // first contour point.
            var openingSegments = definition.GetOpeningSegments().Single();
            Assert.Equal(2, openingSegments.Count);
            Assert.Equal(4f, openingSegments[0].Start.X);
            Assert.Equal(3f, openingSegments[0].End.Y);
        }

        [Fact]
        public void PodCodesAndParapetLengths()
        {
            var map = new ModularTypeMetricsMap
            {
                ModularTypeMetrics = new List<ModularTypeMetric>
                {
                    new ModularTypeMetric { Type = ModularMetricType.Type1ModulesNumber, CodeIds = new List<int> { 11 } },
                    new ModularTypeMetric { Type = ModularMetricType.Type2ModulesNumber, CodeIds = new List<int> { 21, 22 } }
                }
            };

            // Each BuildingMetric resolves to the map entry of the matching modules-number type. A
            // type absent from the map, or a metric with no such type, gives null. A map with no
            // ModularTypeMetrics throws ArgumentNullException.
            Assert.Equal(new[] { 21, 22 }, map.GetPodRawCode(BuildingMetric.PodNumbersType2));
            Assert.Null(map.GetPodRawCode(BuildingMetric.PodNumbersType3));
            Assert.Null(map.GetPodRawCode(BuildingMetric.TotalFlats));
            Assert.Throws<ArgumentNullException>(() => new ModularTypeMetricsMap().GetPodRawCode(ModularMetricType.Type1ModulesNumber));

            var roof = new RoofArea
            {
                Contour = new global::SpatialUtils.Polygon(Rect(0, 0, 4, 3).ToContour()),
                ParapetPaths = new List<List<int>> { new List<int> { 0, 1 }, new List<int> { 2 } }
            };
            // The 4 × 3 roof has sides 4, 3, 4, 3. Path {0,1} covers 4 + 3 = 7 and path {2} adds
            // the next 4, so ParapetLength sums the sides each path indexes (11). Null paths give
            // 0.
            var sides = roof.Contour.Contour.LinesNotClockwise.Select(l => l.Length).ToList();

            Assert.Equal(7.0, sides[0] + sides[1], 9);
            Assert.Equal(sides[0] + sides[1] + sides[2], roof.ParapetLength(), 9);
            Assert.Equal(0.0, new RoofArea { ParapetPaths = null }.ParapetLength());
        }
    }
}
