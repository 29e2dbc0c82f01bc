/*
 * Exercises extension queries on mixed-use building data: layered assemblies and slab levels,
 * floor heights from level elevations, per-block maxima of beams, slabs and heights, and the
 * parking check on a basement request. It also covers floor-plan contours and segment lengths
 * built from point and segment indices, offsetting a wall path by its binding, and moving
 * reinforcement. Each test builds small objects by hand, so expected values follow from a few
 * coordinates and thicknesses.
 */
using System.Collections.Generic;
using System.Linq;
using Models.Architecture;
using Models.Architecture.Common;
using Models.FloorPlan;
using Models.MixuseBuilding;
using Models.MixuseBuilding.ConstructionSiteRequest;
using Models.MixuseBuilding.Extensions;
using Xunit;
using Segment = Models.Architecture.Common.Segment;
using PlanSegment = Models.FloorPlan.Segment;
using Point = Models.Aggregate.Point;
using Segment2D = Models.Aggregate.Segment2D;

namespace Enterprise.Tests.Modular
{
    public class MixedUseTests
    {
        /// <summary>
        /// Layers are listed in order, with BaseLayerIndex naming the structural one; here 0.05
        /// sits before the base, 0.2 is the base and 0.25 comes after it.
        /// </summary>
        private static ArchitectureAssembly Assembly(int baseLayer, params float[] thicknesses)
        {
            return new ArchitectureAssembly
            {
                BaseLayerIndex = baseLayer,
                Layers = thicknesses.Select(t => new ArchitectureAssembly.AssemblyLayer { Thickness = t }).ToList()
            };
        }

        /// <summary>
        /// Every slab uses the same 0.05/0.2/0.25 assembly with layer 1 as base, so only block,
        /// level, binding and offset vary.
        /// </summary>
        private static SlabDefinition Slab(int block, int level, SlabBinding binding, double offset)
        {
            return new SlabDefinition
            {
                Location = new DefinitionLocation { Block = block, Level = level },
                Geometry = new SlabGeometry { Assembly = Assembly(1, 0.05f, 0.2f, 0.25f), Binding = binding, Offset = offset }
            };
        }

        [Fact]
        public void BuildingQueriesGiveLevelsThicknessesAndHeights()
        {
            var assembly = Assembly(1, 0.05f, 0.2f, 0.25f);
            // Outside counts the layers after the base (0.25), inside counts those before it
            // (0.05), and the assembly total is all three (0.5).
            Assert.Equal(0.25, assembly.GetOutsideLayersThickness(), 6);
            Assert.Equal(0.05, assembly.GetInsideLayersThickness(), 6);
            Assert.Equal(0.5, assembly.GetAssemblyThickness(), 6);
            // Bottom and top levels move by the 0.2 base layer alone: Middle centres it on 0
            // (−0.1), Top hangs it below 0.5 (0.3), and Bot stacks it above 0.5 (0.7).
            Assert.Equal(-0.1, Slab(1, 1, SlabBinding.Middle, 0).GetBottomLevel(), 6);
            Assert.Equal(0.3, Slab(1, 1, SlabBinding.Top, 0.5).GetBottomLevel(), 6);
            Assert.Equal(0.7, Slab(1, 1, SlabBinding.Bot, 0.5).GetTopLevel(), 6);

            var levels = new List<Level> { new Level { Id = 1, Elevation = 0 }, new Level { Id = 2, Elevation = 3.2 } };
            var floors = new List<Floor> { new Floor { Id = 1, LevelId = 1, UpperFloorId = 2 }, new Floor { Id = 2, LevelId = 2, UpperFloorId = -1 } };
            // Floor 1's upper floor is floor 2, on the level at 3.2, giving 3.2; floor 2 has
            // UpperFloorId −1 and gets 0.
            Assert.Equal(3.2, floors[0].GetFloorHeight(floors, levels), 9);
            Assert.Equal(0, floors[1].GetFloorHeight(floors, levels));

            var beam = new ElementDefinition
            {
                Location = new DefinitionLocation { Block = 7, Level = 2 },
                Info = new ElementInfo { ElementType = ElementType.Beam },
                Geometry = new ElementGeometry { Section = new ColumnSection { Width = 0.3f, Height = 0.6f } }
            };
            var wall = new WallDefinition
            {
                Location = new DefinitionLocation { Block = 7, Level = 2 },
                Info = new WallInfo { ExternalWall = true },
                Geometry = new WallGeometry { Height = 3.0, BotOffset = 0.1 }
            };
            var block = new BuildingBlock
            {
                BlockInfo = new BlockInfo { Id = 7 },
                Floors = floors,
                Architecture = new BlockArchitecture { Walls = new List<WallDefinition> { wall } },
                Structure = new BlockStructure { ConcreteStructure = new ConcreteStructure { Elements = new List<ElementDefinition> { beam }, Slabs = new List<SlabDefinition> { Slab(7, 2, SlabBinding.Bot, 0.0), Slab(7, 1, SlabBinding.Top, 0.0) }, Walls = new List<WallDefinition>() } }
            };
            var building = new Building { Blocks = new List<BuildingBlock> { block }, Levels = levels };

            // Block 7 maps to the LevelIds of its floors, 1 and 2.
            Assert.Equal(new[] { 1, 2 }, building.GetBlocksByLevels()[7]);
            // The beam lies on Level 2, which is levels[1]. Argument 1 finds its 0.6 section
            // height, and argument 0 finds no beam and gives 0. The slab query returns the full
            // 0.5 assembly, not just the base layer.
            Assert.Equal(0.6, building.GetMaxBeamHeight(1), 6);
            Assert.Equal(0, building.GetMaxBeamHeight(0));
            Assert.Equal(0.5, building.GetMaxSlabThickness(1), 6);
            // 6.3 equals level 2's 3.2 elevation plus the wall's 3.0 height and 0.1 bottom offset.
            Assert.Equal(6.3, building.GetBlocksHeight()[7], 6);
            floors[1].Id = 5; // elements sit on the floor's level, whatever the floor's own id
            Assert.Equal(0.6, building.GetMaxBeamHeight(1), 6);
            Assert.Equal(0.5, building.GetMaxSlabThickness(1), 6);

            // A basement holding a Parking zone counts as parking; one with only an Office zone
            // does not.
            Assert.True(new MixuseBuldingRequest { Basement = new List<BasementBlock> { new BasementBlock { Parking = new FunctionalZone() } } }.IsParking());
            Assert.False(new MixuseBuldingRequest { Basement = new List<BasementBlock> { new BasementBlock { Office = new FunctionalZone() } } }.IsParking());
        }

        [Fact]
        public void FloorPlanGeometryGivesContoursLinesAndMovedPaths()
        {
            // Segments hold indices into Points, and the rooms and the street and regular lists
            // hold indices into Segments. Points 4 and 5, at (2,0) and (2,1), cut a small triangle
            // out of the 4 × 3 rectangle.
            var plan = new FloorPlanModel
            {
                Points = new List<Point> { new Point(0, 0), new Point(4, 0), new Point(4, 3), new Point(0, 3), new Point(2, 0), new Point(2, 1) },
                Segments = new List<PlanSegment>
                {
                    new PlanSegment { Start = 0, End = 1 }, new PlanSegment { Start = 1, End = 2 },
                    new PlanSegment { Start = 2, End = 3 }, new PlanSegment { Start = 3, End = 0 },
                    new PlanSegment { Start = 4, End = 5 }, new PlanSegment { Start = 5, End = 0 },
                    new PlanSegment { Start = 0, End = 4 }
                },
                StreetSegments = new List<int> { 0 },
                RegularSegments = new List<int> { 1, 2, 3 },
                Apartments = new List<Apartment>
                {
                    new Apartment { Rooms = new List<Room> { new Room { Type = PlacementType.Loggy, Contour = new List<int> { 6, 4, 5 } }, new Room { Type = PlacementType.Bedroom, Contour = new List<int> { 1, 2, 3 } } } }
                }
            };

            Assert.True(plan.HasOuterContour());
            // The outer contour is the 4 × 3 rectangle (12). The Loggy room's segments 6, 4, 5
            // close the triangle (0,0)-(2,0)-(2,1) of area 1, and it is the only balcony contour
            // returned.
            Assert.Equal(12.0, plan.GetOuterContour().Area(), 6);
            Assert.Equal(1.0, plan.GetBalconyContour().Single().Area(), 6);
            // Street segment 0 is the 4-long bottom edge; regular segments 1, 2, 3 are the right,
            // top and left edges, of lengths 3, 4 and 3.
            Assert.Equal(4.0, plan.GetStreetSegmentsByLines2D().Single().Length, 6);
            Assert.Equal(new[] { 3.0, 4.0, 3.0 }, plan.GetRegularSegmentsByLines2D().Select(l => l.Length));

            var path = new Segment2D { Start = new Point(0, 0), End = new Point(4, 0) };
            Assert.Equal(4.0, path.Length(), 9);
            // Left and Right shift the path by half of the 0.2 width, to opposite sides of it;
            // Middle leaves it on the line.
            Assert.Equal(0.1, System.Math.Abs(path.MoveByBinding(WallBinding.Left, 0.2).StartPoint.Y), 9);
            Assert.Equal(-path.MoveByBinding(WallBinding.Left, 0.2).StartPoint.Y, path.MoveByBinding(WallBinding.Right, 0.2).StartPoint.Y, 9);
            Assert.Equal(0.0, path.MoveByBinding(WallBinding.Middle, 0.2).EndPoint.Y);

            var reinforcement = new Reinforcement
            {
                Rebars = new List<RebarSet>
                {
                    new RebarSet(new Rebar { Diameter = 0.012, Polyline = new List<Segment> { new Segment { Start = new Position { X = 1, Y = 2, Z = 0 }, End = new Position { X = 3, Y = 2, Z = 0 } } } }, 5)
                }
            };
            // Transform adds the point to X and Y and the 3.0 to Z, and keeps the set id; the last
            // assert shows the source rebars stay at their old coordinates.
            var moved = reinforcement.Transform(new Point(10, 20), 3.0);
            var segment = moved.Rebars.Single().Rebars.Single().Polyline.Single();
            Assert.Equal(new[] { 11f, 22f, 3f }, new[] { segment.Start.X, segment.Start.Y, segment.Start.Z });
            Assert.Equal(13f, segment.End.X);
            Assert.Equal(5, moved.Rebars[0].RebarSetId);
            Assert.Equal(1f, reinforcement.Rebars[0].Rebars[0].Polyline[0].Start.X);
        }
    }
}
