/*
 * Exercises the modular building model. It checks roof floors generated from the area each floor
 * leaves uncovered, merged block contours for export, and basement, ground and roof floors
 * inserted from a concrete frame. It also checks office analytics that move level elevations, and
 * bookkeeping of block ids, pod ids and preset ids. Floors come from the Floor helper and
 * rectangles from ModularBlockTests.Rect, and the expected areas and lengths are traced from those
 * rectangles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models;
using Models.Building.Modular;
using Models.Building.Modular.Request;
using Models.Construction;
using Xunit;
using TransferRotation = Models.Building.Residential.TransferRotation;
using ModularPod = Models.Building.Modular.Modular;
using Polygon = Models.Aggregate.Polygon;
using Rc = Models.ReinforcementService;

namespace Enterprise.Tests.Modular
{
    public class ModularBuildingTests
    {
        /// <summary>
        /// Every floor is 3.0 high with empty pod and space lists; the contour may be null, as in
        /// the office analytics test.
        /// </summary>
        private static ModularFloorLayout Floor(int id, double level, Polygon contour, int layoutId = 1)
        {
            return new ModularFloorLayout { Id = id, LayoutId = layoutId, Level = level, Height = 3.0, Contour = contour, Modulars = new List<ModularPod>(), Spaces = new List<FloorSpace>() };
        }

        [Fact]
        public void RoofsAreWhatTheUpperFloorLeavesUncovered()
        {
            // The lower floor is 10 by 10 at level 0 and the upper floor is 5 by 10 at level 3, so
            // half of the lower floor is left open to the sky.
            var block = new ModularBlock { Id = 1, ParapetHeight = 1.1, Floors = new List<ModularFloorLayout> { Floor(1, 0, ModularBlockTests.Rect(0, 0, 10, 10)), Floor(2, 3, ModularBlockTests.Rect(0, 0, 5, 10)) } };
            // GenerateRoofElements returns the building, so it can be chained onto the
            // initializer.
            var building = new ModularBuilding { Blocks = new List<ModularBlock> { block } }.GenerateRoofElements();

            var floors = building.Blocks[0].Floors;
            Assert.Equal(new[] { FloorLayoutType.ModularLayout, FloorLayoutType.ModularLayout, FloorLayoutType.RoofLayout }, floors.Select(f => f.Type));
            // The terrace over the uncovered part is stored on the floor above, not on the floor
            // it covers. Its area is 100 - 50 = 50. Its parapet is the 5 by 10 strip's perimeter
            // of 30 minus the 10 shared with the upper floor, which gives 20.
            Assert.Empty(floors[0].Roofs);
            var terrace = floors[1].Roofs.Single();
            Assert.Equal(50.0, terrace.Contour.Area(), 1);
            Assert.Equal(20.0, terrace.ParapetLength(), 1);
            // The added roof floor sits at 3 + 3 = 6 and takes the block's parapet height of 1.1
            // as its height. Its parapet runs the whole 30 perimeter of the 5 by 10 top.
            Assert.Equal(6.0, floors[2].Level, 9);
            Assert.Equal(1.1, floors[2].Height);
            Assert.Equal(30.0, floors[2].Roofs.Single().ParapetLength(), 1);

            // The second block already has a roof and lies at x 20..30, clear of the first block,
            // so it cuts nothing from block 1's roof.
            var roofed = Floor(1, 0, ModularBlockTests.Rect(20, 0, 30, 10));
            roofed.Roofs = new List<RoofArea> { new RoofArea() };
            var blocks = new List<ModularBlock> { new ModularBlock { Id = 1, Floors = new List<ModularFloorLayout> { Floor(1, 0, ModularBlockTests.Rect(0, 0, 10, 10)) } }, new ModularBlock { Id = 2, Floors = new List<ModularFloorLayout> { roofed } } };
            new ModularBuilding { Blocks = blocks }.GenerateRoofElements();
            // Block 1's only floor gets a roof floor over its full area of 100.
            Assert.Equal(100.0, blocks[0].Floors[1].Roofs.Single().Contour.Area(), 1);

            // Builds a one-floor 4 by 4 export block starting at x.
            ModularBlockToRevit ToRevit(int id, double x) => ModularBlockToRevit.TransformModularBlock(new ModularBlock { Id = id, Floors = new List<ModularFloorLayout> { Floor(1, 0, ModularBlockTests.Rect(x, 0, x + 4, 4)) } });
            var pair = new ModularBuildingToRevit { Blocks = new List<ModularBlockToRevit> { ToRevit(1, 0), ToRevit(2, 4) } };
            // Blocks at x 0..4 and 4..8 touch along x = 4 and merge into one contour of area 32 at
            // level 0. Item1 is the floor height of 3.
            var merged = pair.GetMergedExternalContourWithLevels()[0.0];
            Assert.Equal(3.0, merged.Item1);
            Assert.Equal(32.0, merged.Item2.Single().Area(), 3);
            // The raw contours keep one entry per block, tagged with the block ids in order.
            Assert.Equal(new[] { 1, 2 }, pair.GetRawExternalContourWithLevels()[0.0].Select(o => o.Item1));
            Assert.Equal(new[] { 0.0 }, pair.GetLevels());
        }

        [Fact]
        public void StructureIsAddedAsBasementGroundAndRoofFloors()
        {
            // Each slab's Id is its elevation cast to int, so a floor's slab id shows which frame
            // level it was given (6000 below).
            Rc.Level Level(double elevation) => new Rc.Level { Elevation = elevation, Slabs = new List<Rc.Slab> { new Rc.Slab { Id = (int)elevation, Type = SlabType.Floor } }, Elevations = new Elevations() };
            var layout = new ModularRawLayout { Id = 1, Contour = ModularBlockTests.Rect(0, 0, 6, 6), Frame = TransferRotation.GetDefaultCartesian() };
            var block = ModularBlockToRevit.TransformModularBlock(new ModularBlock
            {
                Floors = new List<ModularFloorLayout> { Floor(1, 0, layout.Contour), Floor(2, 3, layout.Contour) },
                Layouts = new List<ModularRawLayout> { layout },
                GroundLevelHeight = 4.5
            });
            // Frame levels are in millimetres, from -3000 up to 9000.
            var structure = new BuildingStructure { Blocks = new List<BlockStructure> { new BlockStructure { ConcreteFrame = new Rc.Section { Levels = new[] { -3000.0, 0, 3000, 6000, 9000 }.Select(Level).ToList() } } } };
            var building = new ModularBuildingToRevit { Blocks = new List<ModularBlockToRevit> { block } };

            // The expected order is basement (Id -1, level -3), ground (Id 0, level 0, height 4.5
            // from GroundLevelHeight), the two modular floors renumbered 1 and 2 at 0 and 3, then
            // a roof (Id 3) at 6.
            building.UpdateStructure(structure);

            Assert.Equal(new[] { FloorLayoutType.BasementLayout, FloorLayoutType.GroundLayout, FloorLayoutType.ModularLayout, FloorLayoutType.ModularLayout, FloorLayoutType.RoofLayout }, block.Floors.Select(f => f.Type));
            Assert.Equal(new[] { -1, 0, 1, 2, 3 }, block.Floors.Select(f => f.Id));
            Assert.Equal(new[] { -3.0, 0.0, 0.0, 3.0, 6.0 }, block.Floors.Select(f => f.Level));
            Assert.Equal(4.5, block.Floors[1].Height);
            Assert.Equal(6000, block.Floors[4].Slabs.Single().Id);
            // The floor at level 3 holds the Elevations object of the 3000 mm frame level itself,
            // not a copy.
            Assert.Same(structure.Blocks[0].ConcreteFrame.Levels[3].Elevations, block.Floors[3].Elevations);
            Assert.Equal(3, block.Layouts.Count);
            Assert.Empty(block.PileCaps);
            // A structure with no blocks makes UpdateStructure throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => building.UpdateStructure(new BuildingStructure { Blocks = new List<BlockStructure>() }));

            structure.Blocks[0].ConcreteFrame.Levels[2].Slabs[0].Reinforcement = new Rc.Reinforcement();
            structure.RemoveReinforcement();
            Assert.Null(structure.Blocks[0].ConcreteFrame.Levels[2].Slabs[0].Reinforcement);
        }

        [Fact]
        public void OfficeAnalyticsMoveTheFirstAndTopFloors()
        {
            // Each level gets one floor slab 0.2 thick with a one-segment polygon and one 3 high
            // wall.
            Level Level(float elevation, TypeFloor type) => new Level
            {
                Elevation = elevation,
                Elevations = new Elevations { Type = type },
                Slabs = new List<Slab> { new Slab { Type = SlabType.Floor, Thickness = 0.2f, Polygon = new global::Models.Construction.Polygon { Segments = new List<Segment> { new Segment { StartPoint = 1 } } } } },
                Walls = new List<Wall> { new Wall { Height = 3f } }
            };
            // Nodes at Z 3 and 9 sit on the ground level and on the level below the parapet, and
            // the assertions below check that they move with those levels.
            var section = new Section
            {
                Nodes = new List<Point> { new Point { Z = 3f }, new Point { Z = 9f } },
                Levels = new List<Level> { Level(0, TypeFloor.BaseFloor), Level(3, TypeFloor.GroundFloor), Level(6, TypeFloor.Unknown), Level(9, TypeFloor.Unknown), Level(12, TypeFloor.Parapet) }
            };
            // The first floor has no contour; the second has a 4 by 3 rectangle, which is where
            // the new slab segments and nodes come from.
            var building = new ModularBuilding { Blocks = new List<ModularBlock> { new ModularBlock { Floors = new List<ModularFloorLayout> { Floor(1, 0, null, 1), Floor(2, 3, ModularBlockTests.Rect(0, 0, 4, 3), 2) } } } };

            // The ground level (3) moves to 3.4 and the level at 9 moves to 9.6, and the nodes
            // move with them. Walls on levels 1 to 3 become the gap to the level below: 3.4 - 0 =
            // 3.4, 6 - 3.4 = 2.6, 9.6 - 6 = 3.6. The bottom wall keeps 3 and the parapet level
            // loses its walls.
            building.UpdateOfficeAnalytics(new List<double> { 0.5 }, new ConstructionServiceModel { Sections = new List<Section> { section } });

            Assert.Equal(new[] { 3.4f, 9.6f }, section.Nodes.Take(2).Select(n => (float)Math.Round(n.Z, 4)));
            Assert.Equal(new[] { 0f, 3.4f, 6f, 9.6f, 12f }, section.Levels.Select(l => (float)Math.Round(l.Elevation, 4)));
            Assert.Equal(new[] { 3f, 3.4f, 2.6f, 3.6f }, section.Levels.Take(4).Select(l => (float)Math.Round(l.Walls[0].Height, 4)));
            Assert.Empty(section.Levels[4].Walls);
            // The slab at 9.6 now has the four segments of the 4 by 3 rectangle, and two new nodes
            // are appended at Z 9.6 with X 0 and X 4.
            Assert.Equal(4, section.Levels[3].Slabs[0].Polygon.Segments.Count);
            Assert.Equal(new[] { 9.6f, 0f, 4f }, new[] { (float)Math.Round(section.Nodes[2].Z, 4), section.Nodes[2].X, section.Nodes[3].X });
            // Empty offsets and no sections make UpdateOfficeAnalytics throw ArgumentException.
            Assert.Throws<ArgumentException>(() => building.UpdateOfficeAnalytics(new List<double>(), new ConstructionServiceModel { Sections = new List<Section>() }));
        }

        [Fact]
        public void BuildingBookkeepingKeepsBlocksPodIdsAndPresets()
        {
            // Every pod starts with Id 99, so any id seen after RenumberPods was assigned by it.
            ModularBlock Block(int id, int pods, string presetId = null) => new ModularBlock
            {
                Id = id,
                PresetId = presetId,
                Floors = new List<ModularFloorLayout> { new ModularFloorLayout { Modulars = Enumerable.Range(0, pods).Select(i => new ModularPod { Id = 99 }).ToList() } }
            };
            var building = new ModularBuilding { PresetId = "house", Blocks = new List<ModularBlock> { Block(2, 2, "own") } };

            // AddOrReplace appends block 1 and swaps out the existing block 2, which has the same
            // id, for the new instance. The blocks end up in id order 1, 2.
            building.AddOrReplace(Block(1, 3));
            var replacement = Block(2, 2);
            building.AddOrReplace(replacement);
            // Block 1's three pods become 0, 1 and 2, and block 2's pods start at 10, so the
            // blocks do not share an id range. GetMaxIds then reports 11, and GetBaseIndexRange
            // maps 11 to 100.
            building.RenumberPods();

            Assert.Equal(new[] { 1, 2 }, building.Blocks.Select(b => b.Id));
            Assert.Same(replacement, building.Blocks[1]);
            Assert.Equal(new[] { 0, 1, 2 }, building.Blocks[0].Floors[0].Modulars.Select(m => m.Id));
            Assert.Equal(new[] { 10, 11 }, building.Blocks[1].Floors[0].Modulars.Select(m => m.Id));
            Assert.Equal(11, building.GetMaxIds());
            Assert.Equal(100, ModularBuildingExtensions.GetBaseIndexRange(11));

            // Both blocks have no preset (the replacement dropped "own"), so the building's
            // "house" is written into each and the call returns true.
            Assert.True(building.CheckAndUpdatePresetIdInEachBlock());
            Assert.Equal(new[] { "house", "house" }, building.Blocks.Select(b => b.PresetId));
            var request = new RawModularBuildingRequest { Blocks = new List<BlockDescription> { new BlockDescription(), new BlockDescription { PresetId = "a" } } };
            // The request has no preset of its own; it returns false and leaves the empty block's
            // preset null.
            Assert.False(request.CheckAndUpdatePresetIdInEachBlock());
            Assert.Null(request.Blocks[0].PresetId);
        }
    }
}
