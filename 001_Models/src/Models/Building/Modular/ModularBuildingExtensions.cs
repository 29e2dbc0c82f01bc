/*
 * Extension helpers that edit modular-building and structural models in place. They keep block
 * lists sorted by Id, renumber pods per block in decimal ranges, strip reinforcement, shift the
 * first and top structural levels, and turn a modular building into its export form by adding
 * basement, ground and roof floors. Roof generation registers each floor's contour by level in a
 * dictionary shared across blocks, cuts each floor's roof as the floor below minus the current
 * floor, then runs a second pass that subtracts other blocks' contours at the same level and
 * recomputes parapet edge paths. Several methods pair lists purely by position, so blocks,
 * sections and structure levels must line up one to one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Aggregate;
using Models.Construction;
using Models.Building.Modular.Request;
#pragma warning disable 1591
using Line2D = MathNet.Spatial.Euclidean.Line2D;

namespace Models.Building.Modular
{
    /// <summary>
    /// The tolerances declared at the end of the class (_minDist, _minAngle, _roundingNumber,
    /// _offsetDistance) feed the contour conversion, polygon correction, offset and edge-matching
    /// calls here. Changing one of them shifts roof cutting, contour merging and parapet detection
    /// together.
    /// </summary>
    public static class ModularBuildingExtensions
    {
        /// <summary>
        /// Inserts a block, or swaps out the block with the same Id, and leaves Blocks sorted by
        /// Id. A null Blocks list is replaced with a new list, so the building always ends with at
        /// least this block.
        /// </summary>
        public static void AddOrReplace(this ModularBuilding modularBuilding, ModularBlock curModularBlock)
        {
            if (modularBuilding == null) throw new ArgumentNullException(nameof(modularBuilding));
            if (curModularBlock == null) throw new ArgumentNullException(nameof(curModularBlock));
            // A null or empty list has nothing to search, so a fresh list is created and no
            // removal is attempted.
            if (modularBuilding.Blocks == null || modularBuilding.Blocks.Count == 0)
            {
                modularBuilding.Blocks = new List<ModularBlock>();
            } 
            else
            {
                // Only the first block with a matching Id is removed; any later duplicates with
                // that Id stay in the list.
                ModularBlock removeMblock = modularBuilding.Blocks.FirstOrDefault(o => o.Id == curModularBlock.Id);
                if (removeMblock != null)
                {
                    modularBuilding.Blocks.Remove(modularBuilding.Blocks.First(o => o.Id == curModularBlock.Id));
                }
            }  
            modularBuilding.Blocks.Add(curModularBlock);
            // OrderBy is stable and ToList builds a new list, which is then assigned back.
            // Example: Ids 1, 3 plus a new 2 become 1, 2, 3, and code holding the old list
            // reference no longer sees Blocks.
            modularBuilding.Blocks = modularBuilding.Blocks.OrderBy(o => o.Id).ToList();
        }

        /// <summary>
        /// Gives every pod (Modular) in each block a sequential Id that starts at a per-block base.
        /// Each base is the previous base plus a power of ten covering the previous block's pod
        /// count. Example: blocks with 7, 12 and 3 pods get Ids 0..6, then 10..21 (range 10), then
        /// 110..112 (range 100). Ids follow the order of Floors and then Modulars within each
        /// floor.
        /// </summary>
        public static void RenumberPods(this ModularBuilding modularBuilding)
        {
            if (modularBuilding == null) throw new ArgumentNullException(nameof(modularBuilding));
            if (modularBuilding.Blocks == null) throw new ArgumentNullException(nameof(modularBuilding.Blocks));
            int baseIndexRange = 0;
            int curBase = 0;
            foreach (ModularBlock block in modularBuilding.Blocks)
            {
                // The base moves past the range reserved by the previous block. For the first
                // block the range is still 0, so numbering starts at 0.
                curBase += baseIndexRange;
                List<Modular> pods = block.Floors.SelectMany(o => o.Modulars).ToList();
                int curIndex = 0;
                if (pods != null || pods.Count > 0)
                {
                    // curIndex is captured by the lambda and post-incremented, so pods are
                    // numbered base, base+1, … in list order.
                    pods.ForEach(o => o.Id = curBase + curIndex++);
                    // A block with no pods gets range 0 (see GetBaseIndexRange), so the next block
                    // starts at the same base.
                    baseIndexRange = GetBaseIndexRange(pods.Count);
                }

            }
        }

        /// <summary>
        /// Returns the smallest power of ten that is at least allNums, or -1 when that cannot be
        /// produced as an int. Examples: 7 → 10, 10 → 10, 11 → 100, 1 → 1. For 0, Log10 is negative
        /// infinity and 10 to that power is 0, so 0 is returned.
        /// </summary>
        public static int GetBaseIndexRange(int allNums)
        {
            // The double result goes through ToString and int.TryParse. A negative input yields
            // NaN, and a count above 10^9 yields 10^10, which overflows int. Both fail to parse
            // and return -1.
            if (!int.TryParse(Math.Pow(10, Math.Ceiling(Math.Log10(allNums))).ToString(), out int res))
            {
                return -1;
            }
            return res;
        }
        
        /// <summary>
        /// Sets Reinforcement to null on pile caps, the foundation slab, and every stair flight,
        /// column, wall and slab of each level, editing the structure in place. The same instance
        /// is returned for chaining. Blocks without a ConcreteFrame are skipped.
        /// </summary>
        public static BuildingStructure RemoveReinforcement(this BuildingStructure buildingStructure)
        {
            if (buildingStructure == null) throw new ArgumentNullException(nameof(buildingStructure));
            if (buildingStructure.Blocks == null) throw new ArgumentNullException(nameof(buildingStructure.Blocks));
            foreach (BlockStructure block in buildingStructure.Blocks)
            {
                if (block.ConcreteFrame != null)
                {
                    // The null-conditional operator skips element lists that are null instead of
                    // throwing.
                    block.ConcreteFrame.PileCaps?.ForEach(o => { o.Reinforcement = null; });
                    if (block.ConcreteFrame.FoundationSlab != null)
                    {
                        block.ConcreteFrame.FoundationSlab.Reinforcement = null;
                    }
                    if (block.ConcreteFrame.Levels != null)
                    {
                        foreach (var level in block.ConcreteFrame.Levels)
                        {
                            level.StairFlights?.ForEach(o => { o.Reinforcement = null; });
                            level.Columns?.ForEach(o => { o.Reinforcement = null; });
                            level.Walls?.ForEach(o => { o.Reinforcement = null; });
                            level.Slabs?.ForEach(o => { o.Reinforcement = null; });
                        }
                    }
                }
            }
            return buildingStructure;
        }

        /// <summary>
        /// For each section, shifts the first floor level and the level below the roof by the
        /// matching offset plus or minus half the floor-slab thickness. Walls and stair nodes on
        /// those levels and on the levels directly above are adjusted to match. Sections pair with
        /// modular blocks by index, and firstLevelsOffset needs an entry for every section.
        /// </summary>
        public static ConstructionServiceModel UpdateOfficeAnalytics(this ModularBuilding modularBuilding, List<double> firstLevelsOffset, ConstructionServiceModel constructionServiceModel)
        {
            if (firstLevelsOffset == null) throw new ArgumentNullException(nameof(firstLevelsOffset));
            if (constructionServiceModel == null) throw new ArgumentNullException(nameof(constructionServiceModel));
            if (constructionServiceModel.Sections == null) throw new ArgumentNullException(nameof(constructionServiceModel.Sections));
            // Index-based pairing requires equal counts. modularBuilding is dereferenced here, so
            // it must be non-null.
            if (constructionServiceModel.Sections.Count != modularBuilding.Blocks.Count) throw new ArgumentException($"Number of blocks({modularBuilding.Blocks.Count}) is not equal to number of section({constructionServiceModel.Sections.Count})!!!");

            for (int i = 0; i < constructionServiceModel.Sections.Count; i++)
            {
                float deltaOffset1Level = (float)firstLevelsOffset[i];
                var curBlock = constructionServiceModel.Sections[i];
                // Index 1 is treated as the first floor, and index 2 is read below, so each
                // section needs at least three levels.
                var firstLevel = curBlock.Levels[1];
                // The delta is the offset minus half the floor-slab thickness. Example: offset 0.3
                // and thickness 0.2 give 0.3 − 0.1 = 0.2, and every node within 0.001 of the
                // level's elevation is raised by 0.2.
                float deltaFloor1 = UpdateLevel(deltaOffset1Level, -firstLevel.Slabs.First(o => o.Type == SlabType.Floor).Thickness / 2, curBlock, firstLevel);
                UpdateWallsAndStairsLevel(deltaFloor1, curBlock, firstLevel);
                // Elevation changes only after UpdateLevel, because UpdateLevel finds nodes by the
                // old elevation. Updating it first would match nothing.
                firstLevel.Elevation += deltaFloor1;

                var secondLevel = curBlock.Levels[2];
                // The level above gets the negative delta: its walls shorten by the same amount
                // the first-floor walls grew, and its three-segment stair nodes drop by half.
                UpdateWallsAndStairsLevel(-deltaFloor1, curBlock, secondLevel);

                int roofIndex = curBlock.Levels.Count - 1;
                var beforeRoofLevel = curBlock.Levels[roofIndex - 1];
                // Here half the thickness is added instead. With offset 0.3 and thickness 0.2 the
                // level below the roof moves by 0.4.
                float deltaFloorRoof = UpdateLevel(deltaOffset1Level, beforeRoofLevel.Slabs.First(o => o.Type == SlabType.Floor).Thickness / 2, curBlock, beforeRoofLevel);
                UpdateWallsAndStairsLevel(deltaFloorRoof, curBlock, beforeRoofLevel);
                beforeRoofLevel.Elevation += deltaFloorRoof;
                var roofLevel = curBlock.Levels[roofIndex];
                UpdateWallsAndStairsLevel(-deltaFloorRoof, curBlock, roofLevel);
                // Runs after the elevation shifts; it clears walls, columns, stairs and slab
                // openings on attic, parapet and ceiling levels.
                RemoveExcessStructures(curBlock);
                // The roof slab outline is rebuilt only when the first and last floors of the
                // matching modular block use different layouts.
                if (modularBuilding.Blocks[i].Floors[0].LayoutId != modularBuilding.Blocks[i].Floors[modularBuilding.Blocks[i].Floors.Count - 1].LayoutId)
                {
                        UpdateRoofSlabContour(curBlock, modularBuilding.Blocks[i]);
                }
            }
            return constructionServiceModel;
        }

        /// <summary>
        /// Replaces the outline of the floor slab on the level just below the roof with the top
        /// modular floor's contour, placed at the slab's existing height. New nodes are appended to
        /// the section's node list, and the old nodes stay in the list.
        /// </summary>
        private static void UpdateRoofSlabContour(Section block, ModularBlock modularBlock)
        {
            int roofElevationIndex = block.Levels.Count - 2;
            Level roofLevelWithoutRoof = block.Levels[roofElevationIndex];
            // Only Floor slabs are kept on that level, and index 0 below requires at least one.
            roofLevelWithoutRoof.Slabs = roofLevelWithoutRoof.Slabs.Where(o => o.Type == SlabType.Floor).ToList();
            Slab roofSlab = roofLevelWithoutRoof.Slabs[0];
            roofSlab.Openings = new List<Models.Construction.Polygon>();
            // The height is read from the start node of the slab's first segment, so the new
            // outline sits at the current slab level.
            float roofSlabZ = block.Nodes[roofSlab.Polygon.Segments[0].StartPoint].Z;
            // New node indices start at the current count. Example: 50 existing nodes and a
            // 4-point contour add nodes 50..53 with segments 50→51, 51→52, 52→53.
            int preCount = block.Nodes.Count;
            int lastId = preCount;
            List<Models.Construction.Segment> segments = new List<Models.Construction.Segment>();
            Models.Aggregate.Polygon contour = modularBlock.Floors[modularBlock.Floors.Count - 1].Contour;
            Models.Aggregate.Point firstPoint = contour.Nodes[0];
            block.Nodes.Add(new Models.Construction.Point((float)firstPoint.X, (float)firstPoint.Y, roofSlabZ));
            for (int i = 1; i < contour.Nodes.Count; i++)
            {
                int nextId = lastId + 1;
                Models.Aggregate.Point point = contour.Nodes[i];
                block.Nodes.Add(new Models.Construction.Point((float)point.X, (float)point.Y, roofSlabZ));
                segments.Add(new Models.Construction.Segment { StartPoint = lastId, EndPoint = nextId });
                lastId = nextId;
            }
            // The closing segment links the last new node back to the first (53→50 in the
            // example), so the ring is closed.
            segments.Add(new Models.Construction.Segment { StartPoint = lastId, EndPoint = preCount });
            roofSlab.Polygon.Segments = segments;
        }

        /// <summary>
        /// Moves every section node whose Z lies within 0.001 of the level's elevation by delta0 +
        /// addDelta0 and returns that total. The caller uses the total for walls and stairs.
        /// </summary>
        private static float UpdateLevel(float delta0, float addDelta0, Section block, Level floor)
        {
            float delta = delta0 + addDelta0;
            // The tolerance is absolute, so nodes of another level within 0.001 of this elevation
            // would move too.
            block.Nodes.Where(o => Math.Abs(o.Z - floor.Elevation) <= 0.001).ToList().ForEach(o => o.Z += delta);
            return delta;
        }

        /// <summary>
        /// On attic, parapet and ceiling levels, keeps the slabs but removes their openings, and
        /// empties the walls, columns and stair flights.
        /// </summary>
        private static void RemoveExcessStructures(Section block)
        {

            foreach (var level in block.Levels)
            {
                if (level.Elevations.Type == TypeFloor.Attic || level.Elevations.Type == TypeFloor.Parapet || level.Elevations.Type == TypeFloor.Ceiling)
                {
                    level.Slabs.ForEach(o => o.Openings = new List<Models.Construction.Polygon>());
                    level.Walls = new List<Wall>();
                    level.Columns = new List<Column>();
                    level.StairFlights = new List<StairFlight>();
                }
            }
        }

        /// <summary>
        /// Lengthens every wall on the level by delta. All nodes of stair flights whose path has
        /// exactly three segments move up by half of delta. Example: delta 0.2 makes walls 0.2
        /// taller and those stair nodes 0.1 higher.
        /// </summary>
        private static void UpdateWallsAndStairsLevel(float delta, Section block, Level floor)
        {
            float halfDelta = 0.5f * delta;
            floor.Walls.ForEach(o => o.Height += delta);
            // The start and end indices of all three-segment paths are collected, and Distinct
            // ensures a node shared by consecutive segments is shifted only once.
            List<int> doubleStairId = floor.StairFlights.Where(o => o.Path.Count == 3).SelectMany(o => o.Path).SelectMany(o => new List<int>() { o.StartPoint, o.EndPoint }).Distinct().ToList();
            doubleStairId.Select(o => block.Nodes[o]).ToList().ForEach(o => o.Z += halfDelta);
        }

        /// <summary>
        /// Returns the largest pod Id across all blocks and floors. LINQ Max throws
        /// InvalidOperationException when the building has no pods at all.
        /// </summary>
        public static int GetMaxIds(this ModularBuilding modularBuilding)
        {
            if (modularBuilding == null) throw new ArgumentNullException(nameof(modularBuilding));
            if (modularBuilding.Blocks == null) throw new ArgumentNullException(nameof(modularBuilding.Blocks));
            return modularBuilding.Blocks.SelectMany(o => o.Floors).SelectMany(o => o.Modulars).Select(o => o.Id).Max();
        }

        /// <summary>
        /// Builds the export form of each block. It copies the foundation slab and pile caps from
        /// the structure with the same index, appends a roof floor, derives basement and ground
        /// layouts from the first floor's layout, and inserts two lower floors built from structure
        /// levels 0 and 1. The floors between those and the roof then take their Elevations from
        /// the structure level with the same list index.
        /// </summary>
        public static ModularBuildingToRevit UpdateStructure(this ModularBuildingToRevit modularBuilding, BuildingStructure buildingStructure)
        {
            if (modularBuilding == null) throw new ArgumentNullException(nameof(modularBuilding));
            if (modularBuilding.Blocks == null) throw new ArgumentNullException(nameof(modularBuilding.Blocks));
            if (buildingStructure == null) throw new ArgumentNullException(nameof(buildingStructure));
            if (buildingStructure.Blocks == null) throw new ArgumentNullException(nameof(buildingStructure.Blocks));
            // Blocks and structure blocks pair by index, so their counts must match.
            if (modularBuilding.Blocks.Count != buildingStructure.Blocks.Count) throw new ArgumentNullException($"The number of blocks is not coherent: ModularBuilding[{modularBuilding.Blocks.Count}] != {nameof(BuildingStructure)}[{buildingStructure.Blocks.Count}]");
            for (int blockIndex = 0; blockIndex < modularBuilding.Blocks.Count; blockIndex++)
            {
                ModularBlockToRevit curModularBlock = modularBuilding.Blocks[blockIndex];
                Models.ReinforcementService.Section curBlockStructure = buildingStructure.Blocks[blockIndex].ConcreteFrame;
                curModularBlock.FoundationSlab = curBlockStructure.FoundationSlab;
                // PileCaps is never left null; a missing list becomes an empty one.
                curModularBlock.PileCaps = curBlockStructure.PileCaps ?? new List<Models.ReinforcementService.PileCap>();
                List<int> floorLayouts = curModularBlock.Floors.Select(o => o.Id).ToList();
                // Inserted lower floors count down from the smallest existing floor Id. The roof
                // floor takes the largest Id + 1.
                int nextFloorIndex = floorLayouts.Min() - 1;

                int lastFloorId = floorLayouts.Max() + 1;
                // The roof is appended before the lower floors are inserted, so it copies the
                // contour of the top modular floor.
                curModularBlock.Floors.Add(GetRoofFloor(curModularBlock, curBlockStructure, ref lastFloorId, curModularBlock.ParapetHeight));

                // Captured before the inserts, so it stays the original first floor and supplies
                // the template and layout for both new floors.
                ModularFloorLayoutToRevit firstFLToRevit = curModularBlock.Floors[0];
                // Example: layouts 1, 2, 3 with the first floor on layout 1 give a basement layout
                // Id of −1. If the first floor's layout Id is 0, with layouts 0, 1, 2, the Id
                // becomes −(2+1) = −3.
                ModularRawLayout basementLayout = ProduceBasementLayout(curModularBlock.Layouts.First(o => o.Id == firstFLToRevit.LayoutId), curModularBlock.Layouts.Max(o => o.Id) + 1);
                curModularBlock.Layouts.Add(basementLayout);

                // The maximum uses absolute values, so it already counts the negative basement Id.
                // With layouts 1, 2, 3, −1 the ground layout gets −(3+1) = −4, and with 0, 1, 2,
                // −3 it also gets −4.
                ModularRawLayout groundLayout = ProduceGroundLayout(curModularBlock.Layouts.First(o => o.Id == firstFLToRevit.LayoutId), curModularBlock.Layouts.Max(o => Math.Abs(o.Id)) + 1);
                curModularBlock.Layouts.Add(groundLayout);

                // This floor, built from structure level 1, is inserted first. The next insert at
                // position 0 pushes it to index 1, so the final order is structure level 0, level
                // 1, the original floors, then the roof.
                curModularBlock.Floors.Insert(0, GetRegularFloor(firstFLToRevit, curBlockStructure, basementLayout.Id, 1, ref nextFloorIndex, FloorLayoutType.GroundLayout, curModularBlock.GroundLevelHeight));
                curModularBlock.Floors.Insert(0, GetRegularFloor(firstFLToRevit, curBlockStructure, groundLayout.Id, 0, ref nextFloorIndex, FloorLayoutType.BasementLayout, curModularBlock.BasementLevelHeight));
                // After the inserts, floor index k matches structure level k. The structure
                // therefore needs at least as many levels as there are floors before the roof.
                for (int floorIndex = 2; floorIndex < curModularBlock.Floors.Count - 1; floorIndex++)
                {
                    curModularBlock.Floors[floorIndex].Elevations = curBlockStructure.Levels[floorIndex].Elevations;
                }
            }
            return modularBuilding;
        }

        /// <summary>
        /// Deep-copies the layout and makes its Id negative. An Id of 0 cannot be negated into a
        /// distinct value, so −nextLayoutId is used instead.
        /// </summary>
        private static ModularRawLayout ProduceBasementLayout(ModularRawLayout modularRawLayout, int nextLayoutId)
        {
            ModularRawLayout layout = modularRawLayout.DeepCopy();
            if (layout.Id != 0)
            {
                layout.Id = -layout.Id;
            }
            else
            {
                layout.Id = -nextLayoutId;
            }
            return layout;
        }

        /// <summary>
        /// Deep-copies the layout and gives the copy the Id −nextLayoutId.
        /// </summary>
        private static ModularRawLayout ProduceGroundLayout(ModularRawLayout modularRawLayout, int nextLayoutId)
        {
            ModularRawLayout layout = modularRawLayout.DeepCopy();
            layout.Id = -nextLayoutId;
            return layout;
        }

        /// <summary>
        /// Deep-copies a template floor and fills it from one structure level: the Id comes from
        /// prevId, the elevation is divided by 1000, and the Floor-type slabs are copied.
        /// </summary>
        private static ModularFloorLayoutToRevit GetRegularFloor(ModularFloorLayoutToRevit baseFloorLayout, Models.ReinforcementService.Section blockStructure, int layoutId, int floorIndex, ref int prevId, FloorLayoutType floorLayoutType, double height)
        {
            ModularFloorLayoutToRevit init = baseFloorLayout.DeepCopy();
            // The current value is used and then decremented, so successive calls hand out
            // descending Ids (for example −1, then −2).
            init.Id = prevId--;
            init.LayoutId = layoutId;
            init.Height = height;
            // Structure elevations are stored 1000 times larger than floor levels. Example: 3000
            // becomes 3.
            init.Level = (double)blockStructure.Levels[floorIndex].Elevation / 1000;
            init.Type = floorLayoutType;
            // Slabs are deep-copied, so later edits to them do not touch the structure model.
            init.Slabs = blockStructure.Levels[floorIndex].Slabs.Where(o => o.Type == SlabType.Floor).Select(o => o.DeepCopy()).ToList() ?? new List<Models.ReinforcementService.Slab>();
            // Walls, columns and stairs are assigned by reference, so the floor and the structure
            // level share those lists.
            init.Walls = blockStructure.Levels[floorIndex].Walls ?? new List<Models.ReinforcementService.Wall>();
            init.Columns = blockStructure.Levels[floorIndex].Columns ?? new List<Models.ReinforcementService.Column>();
            init.Stairs = blockStructure.Levels[floorIndex].StairFlights ?? new List<Models.ReinforcementService.StairFlight>();
            init.Elevations = blockStructure.Levels[floorIndex].Elevations;
            return init;
        }

        /// <summary>
        /// Builds an empty roof floor above the block's last floor. Its Id is one higher, its level
        /// is the last floor's level plus its height, and it has a copied contour and no layout.
        /// Example: last floor Level 9 with Height 3 gives a roof at Level 12.
        /// </summary>
        public static ModularFloorLayout GetRoofFloor(this ModularBlock modularBlock, double height)
        {
            if (modularBlock == null) throw new ArgumentNullException(nameof(modularBlock));
            if (modularBlock.Floors == null) throw new ArgumentNullException(nameof(modularBlock.Floors));
            ModularFloorLayout previousFloor = modularBlock.Floors[modularBlock.Floors.Count - 1];
            if (previousFloor.Contour == null) throw new ArgumentNullException(nameof(previousFloor.Contour)); 
            int newId = previousFloor.Id + 1;

            return new ModularFloorLayout()
            {
                Id = newId,
                LayoutId = ModularFloorLayout.NonLayoutId,
                Contour = previousFloor.Contour.DeepCopy(),
                Height = height,
                Modulars = new List<Modular>(),
                Spaces = new List<FloorSpace>(),
                Roofs = new List<RoofArea>(),
                Level = previousFloor.Height + previousFloor.Level,
                Type = FloorLayoutType.RoofLayout
            }; ;
        }

        /// <summary>
        /// Export-form roof floor. It copies the top floor's contour and the Floor slabs and
        /// elevations of the second-to-last structure level, and has no walls, columns or stairs.
        /// nextId is used and then incremented.
        /// </summary>
        private static ModularFloorLayoutToRevit GetRoofFloor(ModularBlockToRevit modularBlock, Models.ReinforcementService.Section blockStructure, ref int nextId, double height)
        {
            // Index Count − 2 skips the structure's last level and reads the one below it.
            int floorIndex = blockStructure.Levels.Count;
            return new ModularFloorLayoutToRevit
            {
                Id = nextId++,
                LayoutId = ModularFloorLayout.NonLayoutId,
                Contour = modularBlock.Floors[modularBlock.Floors.Count - 1].Contour.DeepCopy(),
                Modulars = new List<Modular>(),
                Spaces = new List<FloorSpace>(),
                Roofs = new List<RoofArea>(),
                Height = height,
                Level = (double)blockStructure.Levels[floorIndex - 2].Elevation / 1000,
                Type = FloorLayoutType.RoofLayout,
                Slabs = blockStructure.Levels[floorIndex - 2].Slabs.Where(o => o.Type == SlabType.Floor).Select(o => o.DeepCopy()).ToList(),
                Walls = new List<Models.ReinforcementService.Wall>(),
                Columns = new List<Models.ReinforcementService.Column>(),
                Stairs = new List<Models.ReinforcementService.StairFlight>(),
                Elevations = blockStructure.Levels[floorIndex - 2].Elevations,
            };
        }

        /// <summary>
        /// Rebuilds roof areas for every block, then trims them against other blocks at the same
        /// level. A block is regenerated unless RoofElementsOff is set, or unless it already has a
        /// roof-layout floor and no roof areas. Existing roof areas are cleared before
        /// regeneration.
        /// </summary>
        public static ModularBuilding GenerateRoofElements(this ModularBuilding res)
        {
            if (res == null) throw new ArgumentNullException(nameof(res));
            if (res.Blocks == null) throw new ArgumentNullException(nameof(res.Blocks));
            // Shared by all blocks: it maps each floor level to the (block index, contour) pairs
            // registered there, for the cross-block pass.
            var allLevels = new Dictionary<double, List<(int, SpatialUtils.Polygon)>>();
            for (int blockNum = 0; blockNum < res.Blocks.Count; blockNum++)
            {
                var curBlock = res.Blocks[blockNum];
                var roofLayouts = curBlock.Floors.Where(o => o != null)
                    .Where(o => o.Type == FloorLayoutType.RoofLayout).ToList();

                // Starts true when a roof-layout floor exists. Despite its name, a true value
                // skips generation below.
                bool needGenerateRoofs = roofLayouts != null && roofLayouts.Count > 0;

                var existingRoofs = curBlock.Floors.Where(o => o != null).Select(o => o.Roofs).Where(o => o != null).SelectMany(o => o).ToList();

                if (existingRoofs != null && existingRoofs.Count > 0 && !curBlock.RoofElementsOff) //these roofs are not empty
                {
                    if (needGenerateRoofs) needGenerateRoofs = false;
                    //clear the block's roofs, cause we receive different roof elements
                    curBlock.Floors.ForEach(fl => fl.Roofs = new List<RoofArea>());
                }

                // Cases: no roof layout → generate; roof layout with existing roofs → roofs
                // cleared and regenerated; roof layout with no roofs → left as is; RoofElementsOff
                // → never generated.
                if (!needGenerateRoofs && !curBlock.RoofElementsOff)
                {
                    GenerateRoofElelementsForEachFloor(blockNum, curBlock, allLevels);
                }
            }
            // Runs after all blocks are registered, so each block's roofs can be cut by contours
            // from every other block.
            res = UpdateRoofElelementsForEachFloor(res, allLevels);
            return res;
        }

        /// <summary>
        /// For each floor whose level has contours registered by other blocks, subtracts those
        /// contours from the floor's roofs. The floor keeps the remaining pieces with fresh parapet
        /// paths, or ends with no roofs when nothing remains.
        /// </summary>
        internal static ModularBuilding UpdateRoofElelementsForEachFloor(ModularBuilding res, Dictionary<double, List<(int, SpatialUtils.Polygon)>> allLevels)
        {
            for (int blockCounter = 0; blockCounter < res.Blocks.Count; blockCounter++)
            {
                var curBlock = res.Blocks[blockCounter];
                for (int floorCounter = 0; floorCounter < curBlock.Floors.Count; floorCounter++)
                {
                    var curFloor = curBlock.Floors[floorCounter];
                    // The lookup is an exact double match, so floors whose levels differ by any
                    // rounding are not trimmed against each other.
                    if (allLevels.ContainsKey(curFloor.Level))
                    {
                        // Contours from the same block are excluded; that block's own floors were
                        // already handled when its roofs were generated.
                        var floorContours = allLevels[curFloor.Level].Where(o => o.Item1 != blockCounter).Select(o => o.Item2).ToList();
                        if (floorContours != null && floorContours.Count > 0)
                        {
                            List<SpatialUtils.Polygon> newRoofs = GenerateDifference(curFloor.Roofs.Select(o => o.Contour).ToList(), floorContours, _minDist, _minAngle, false);
                            if (newRoofs.Count > 0)
                            {
                                curFloor.Roofs = newRoofs.Select(o => new RoofArea()
                                {
                                    Contour = o
                                }).ToList();
                                // Parapet paths need the floor below as reference, so the first
                                // floor never gets them here.
                                if (floorCounter > 0 && curFloor.Roofs.Count > 0)
                                {
                                    GenerateParapetPaths(curBlock.Floors[floorCounter - 1].Contour, curFloor);
                                }
                            }
                            else
                            {
                                // Everything was covered by neighbouring blocks, so the floor ends
                                // with no roof areas.
                                curFloor.Roofs = new List<RoofArea>();
                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Subtracts all top contours from each bottom contour, discards small or thin pieces,
        /// optionally removes thin zones by shrinking and regrowing, and corrects what is left. A
        /// null or empty bottom list yields an empty result.
        /// </summary>
        public static List<SpatialUtils.Polygon> GenerateDifference(this List<SpatialUtils.Polygon> bottomContours, List<SpatialUtils.Polygon> topContours, float minDist, float minAngle, bool isAdditionalyClean)
        {
            List<SpatialUtils.Polygon> result = new List<SpatialUtils.Polygon>();

            if (bottomContours != null && bottomContours.Count > 0)
            {
                foreach (var curRoof in bottomContours)
                {
                    // Each bottom polygon is cut by the whole top list at once, which can split it
                    // into several pieces.
                    var resultDifference = curRoof.DifferenceWith(topContours);
                    // Keeps pieces with area above 1 and an area-to-perimeter ratio above 0.01.
                    // Example: a 2×2 square (4/8 = 0.5) stays, while a 200×0.01 strip (2/400.02 ≈
                    // 0.005) is dropped.
                    var roofs = resultDifference
                        .Where(rl => rl.Area() > 1 && rl.Area() / rl.Perimeter() > 0.01).ToList();
                    List<SpatialUtils.Polygon> extraCleanedPolygons = roofs;
                    // Shrinking by minDist and growing back removes parts narrower than about
                    // twice minDist; each offset can return several polygons.
                    if (isAdditionalyClean)
                    {
                        try
                        {
                            extraCleanedPolygons = roofs.Select(o => o.OffsetBy(-minDist))
                         .SelectMany(o => o)
                         .Select(o => o.OffsetBy(minDist))
                         .SelectMany(o => o)
                         .ToList(); //clear polygons from thin zone
                        }
                        catch (Exception e)
                        {
                            // On any offset failure the filtered but uncleaned pieces are used and
                            // the error is written to the console.
                            extraCleanedPolygons = roofs;
                            Console.WriteLine("GenerateDifference failed to additionaly clean polygons: " + e.Message);
                        }
                    }

                    // Correct is given the distance and angle tolerances; polygons it returns as
                    // null are dropped.
                    var curCorrectedPolygons = extraCleanedPolygons
                        .Select(o => SpatialUtils.PolygonChecker.CorrectPolygon.Correct(o, minDist, minAngle))
                        .Where(o => o != null).ToList();

                    if (curCorrectedPolygons != null)
                        result.AddRange(curCorrectedPolygons);
                    else
                        result.Add(curRoof);
                }
            }
            return result;
        }

        /// <summary>
        /// For each roof area of the floor, finds the roof edges that lie on an edge of the given
        /// lower contour within _minDist. It chains them into connected paths and stores each path
        /// as indices into the roof's own edge list.
        /// </summary>
        internal static void GenerateParapetPaths(Models.Aggregate.Polygon contour, ModularFloorLayout floor)
        {
            var contourInLines = new SpatialUtils.Contour(contour.Nodes.Select(o => o.ToPoints2D()).ToList());
            foreach (RoofArea roof in floor.Roofs)
            {
                // Edges are merged into paths with a 0.00001 joining tolerance. Roof edges that do
                // not touch the lower outline are left out of every path.
                List<List<Line2D>> mergedPaths = SpatialUtils.MergerSegments.CreatePath(roof.Contour.Contour.LinesNotClockwise.Where(d => contourInLines.LinesNotClockwise.Any(c => SpatialUtils.Utils.IsLineInLine(d, c, _minDist))).ToList(), 0.00001);
                // Indices come from FindIndex with Equals, so an edge that does not compare equal
                // to a roof edge becomes −1.
                roof.ParapetPaths = mergedPaths.Select(p => p.Select(l => roof.Contour.Contour.LinesNotClockwise.FindIndex(o => o.Equals(l))).ToList()).ToList();
            }
        }

        /// <summary>
        /// Registers every floor's contour of one block under its level in allLevels. For each
        /// floor above the first, it stores as roof areas the part of the floor below not covered
        /// by this floor, then sets parapet paths. It appends a roof floor when the block does not
        /// already end with one. Roof areas are added to the existing lists, not replaced.
        /// </summary>
        internal static Dictionary<double, List<(int, SpatialUtils.Polygon)>> GenerateRoofElelementsForEachFloor(int blockNum, ModularBlock curBlock, Dictionary<double, List<(int, SpatialUtils.Polygon)>> allLevels)
        {
            if (curBlock.Floors != null && curBlock.Floors.Count > 0)
            {
                var firstFloor = curBlock.Floors[0];
                if (firstFloor.Roofs == null) firstFloor.Roofs = new List<RoofArea>();

                // The first floor is only registered; it has no floor below, so it gets no roof
                // areas.
                SpatialUtils.Polygon prevContour = new SpatialUtils.Polygon(firstFloor.Contour.ToContour(_roundingNumber, _offsetDistance));
                if (allLevels.ContainsKey(firstFloor.Level))
                {
                    allLevels[firstFloor.Level].Add((blockNum, prevContour));
                }
                else
                {
                    allLevels[firstFloor.Level] = new List<(int, SpatialUtils.Polygon)> { (blockNum, prevContour) };
                }
                for (int i = 1; i < curBlock.Floors.Count; i++)
                {
                    if (curBlock.Floors[i].Roofs == null) curBlock.Floors[i].Roofs = new List<RoofArea>();

                    SpatialUtils.Polygon curContour = new SpatialUtils.Polygon(curBlock.Floors[i].Contour.ToContour(_roundingNumber, _offsetDistance));
                    // The current floor is grown by _offsetDistance before subtraction, so slivers
                    // along shared walls fall away.
                    SpatialUtils.Polygon curBottomContour = curContour.OffsetWith(_offsetDistance);
                    if (allLevels.ContainsKey(curBlock.Floors[i].Level))
                    {
                        allLevels[curBlock.Floors[i].Level].Add((blockNum, curContour));
                    }
                    else
                    {
                        allLevels[curBlock.Floors[i].Level] = new List<(int, SpatialUtils.Polygon)> { (blockNum, curContour) };
                    }
                    var resultDifference = prevContour.DifferenceWith(curBottomContour);
                    if (resultDifference != null && resultDifference.Count > 0)
                    {
                        // Filters out small or thin pieces, corrects them, shrinks by
                        // _offsetDistance and regrows by the same amount, which can split a piece
                        // into several.
                        var roofs = resultDifference
                            .Where(rl => rl.Area() > 1 && rl.Area() / rl.Perimeter() > 0.01)
                            .Select(o => SpatialUtils.PolygonChecker.CorrectPolygon.Correct(o, _minDist, _minAngle))
                            .Where(o => o != null).ToList()
                            .Select(o => o.OffsetBy(-_offsetDistance)).SelectMany(o => o)
                            .Select(o => o.OffsetWith(_offsetDistance)).ToList();


                        // The offsets can create new defects, so the pieces are corrected again
                        // and null results dropped.
                        roofs = roofs
                            .Select(o => SpatialUtils.PolygonChecker.CorrectPolygon.Correct(o, _minDist, _minAngle))
                            .Where(o => o != null).ToList();

                        curBlock.Floors[i].Roofs.AddRange(roofs.Select(o => new RoofArea()
                        {
                            Contour = o
                        }).ToList());
                    }

                    // The current contour becomes the lower floor for the next iteration and,
                    // after the loop, the top outline used for the roof floor.
                    prevContour = curContour;
                    // Runs even when no roof was added, in which case the floor has nothing to
                    // process.
                    GenerateParapetPaths(curBlock.Floors[i - 1].Contour, curBlock.Floors[i]);
                }

                // The appended roof floor is not registered in allLevels, so the cross-block pass
                // never trims it.
                if (curBlock.Floors[curBlock.Floors.Count - 1].Type != FloorLayoutType.RoofLayout)
                {
                    ModularFloorLayout roofLayout = GetRoofFloor(curBlock, curBlock.ParapetHeight);

                    roofLayout.Roofs = new List<RoofArea>()
                    {
                        new RoofArea()
                        {
                            // The whole top contour becomes the roof, and all of its edges form
                            // one parapet path: 0 to edge count − 1.
                            Contour = prevContour,
                            ParapetPaths = new List<List<int>>(){ Enumerable.Range(0, prevContour.Contour.LinesNotClockwise.Count).ToList() }
                        }
                    };
                    curBlock.Floors.Add(roofLayout);
                }
            }

            return allLevels;
        }

        /// <summary>
        /// Applies the per-block steps above to every block with its own fresh dictionary. It does
        /// not check RoofElementsOff or clear existing roofs first.
        /// </summary>
        internal static Dictionary<double, List<(int, SpatialUtils.Polygon)>> GenerateRoofElelementsForEachFloor(ModularBuilding res)
        {
            var allLevels = new Dictionary<double, List<(int, SpatialUtils.Polygon)>>();
            for (int blockNum = 0; blockNum < res.Blocks.Count; blockNum++)
            {
                var curBlock = res.Blocks[blockNum];
                if (curBlock.Floors != null && curBlock.Floors.Count > 0)
                {
                    var firstFloor = curBlock.Floors[0];
                    if (firstFloor.Roofs == null) firstFloor.Roofs = new List<RoofArea>();

                    SpatialUtils.Polygon prevContour = new SpatialUtils.Polygon(firstFloor.Contour.ToContour(_roundingNumber, _offsetDistance));
                    if (allLevels.ContainsKey(firstFloor.Level))
                    {
                        allLevels[firstFloor.Level].Add((blockNum, prevContour));
                    }
                    else
                    {
                        allLevels[firstFloor.Level] = new List<(int, SpatialUtils.Polygon)> { (blockNum, prevContour) };
                    }
                    for (int i = 1; i < curBlock.Floors.Count; i++)
                    {
                        if (curBlock.Floors[i].Roofs == null) curBlock.Floors[i].Roofs = new List<RoofArea>();

                        SpatialUtils.Polygon curContour = new SpatialUtils.Polygon(curBlock.Floors[i].Contour.ToContour(_roundingNumber, _offsetDistance));
                        SpatialUtils.Polygon curBottomContour = curContour.OffsetWith(_offsetDistance);
                        if (allLevels.ContainsKey(curBlock.Floors[i].Level))
                        {
                            allLevels[curBlock.Floors[i].Level].Add((blockNum, curContour));
                        }
                        else
                        {
                            allLevels[curBlock.Floors[i].Level] = new List<(int, SpatialUtils.Polygon)> { (blockNum, curContour) };
                        }
                        var resultDifference = prevContour.DifferenceWith(curBottomContour);
                        if (resultDifference != null && resultDifference.Count > 0)
                        {
                            var roofs = resultDifference.Where(rl => rl.Area() > 1 && rl.Area() / rl.Perimeter() > 0.01).Select(o => SpatialUtils.PolygonChecker.CorrectPolygon.Correct(o, _minDist, _minAngle)).Where(o => o != null).ToList()
                                .Select(o => o.OffsetBy(-_offsetDistance)).SelectMany(o => o).Select(o => o.OffsetWith(_offsetDistance)).ToList();


                            roofs = roofs.Select(o => SpatialUtils.PolygonChecker.CorrectPolygon.Correct(o, _minDist, _minAngle)).Where(o => o != null).ToList();

                            curBlock.Floors[i].Roofs.AddRange(roofs.Select(o => new RoofArea()
                            {
                                Contour = o
                            }).ToList());
                        }

                        prevContour = curContour;
                        GenerateParapetPaths(curBlock.Floors[i - 1].Contour, curBlock.Floors[i]);
                    }

                    if (curBlock.Floors[curBlock.Floors.Count - 1].Type != FloorLayoutType.RoofLayout)
                    {
                        ModularFloorLayout roofLayout = GetRoofFloor(curBlock, curBlock.ParapetHeight);

                        roofLayout.Roofs = new List<RoofArea>()
                    {
                        new RoofArea()
                        {
                            Contour = prevContour, ParapetPaths = new List<List<int>>(){ Enumerable.Range(0, prevContour.Contour.LinesNotClockwise.Count).ToList() }
                        }
                    };
                        curBlock.Floors.Add(roofLayout);
                    }
                }
            }

            return allLevels;
        }

        /// <summary>
        /// For each distinct floor level, collects the contour of the first non-roof floor at that
        /// level in every block. Each contour is converted with rounding 3 and offset 0.01 and
        /// tagged with the block's Id.
        /// </summary>
        public static Dictionary<double, List<(int, SpatialUtils.Polygon)>> GetRawExternalContourWithLevels(this ModularBuildingToRevit building)
        {
            if (building == null) throw new ArgumentNullException(nameof(building));
            var floorLevels = building.Blocks.SelectMany(o => o.Floors).Select(o => o.Level).Distinct().ToList();
            var resultDeep = new Dictionary<double, List<(int, SpatialUtils.Polygon)>>();
            foreach (var curLevel in floorLevels)
            {
                var floors = building.Blocks.Select(o => (o.Id, o.Floors.FirstOrDefault(a => a.Level == curLevel && a.Type != FloorLayoutType.RoofLayout))).Where(o => o.Item2 != null).ToList();
                if (floors == null) floors = new List<(int, ModularFloorLayoutToRevit)>();
                var curFloorPolygons = floors.Select(o => (o.Id, o.Item2.Contour)).ToList();
                List<(int, SpatialUtils.Polygon)> multiContour = new List<(int, SpatialUtils.Polygon)>();
                try
                {
                    // Rounding is one digit coarser (4 − 1 = 3) and the offset ten times larger
                    // (0.001 × 10 = 0.01) than in roof generation.
                    multiContour = curFloorPolygons.Select(p => (p.Id, new SpatialUtils.Polygon(p.Item2.ToContour(_roundingNumber-1, _offsetDistance*10)))).ToList();
                }
                catch (Exception){}
                finally
                {
                    // Runs after a swallowed conversion failure too, so that level maps to an
                    // empty list. A level where only roof floors exist also gets an empty list.
                    resultDeep[curLevel] = multiContour;
                }
            }
            return resultDeep;
        }

        /// <summary>
        /// For each distinct level, merges the contours of all blocks' non-roof, non-basement
        /// floors at that level. Each entry holds a floor height and the merged polygons. Levels
        /// with no such floor get no entry.
        /// </summary>
        public static Dictionary<double, (double,List<SpatialUtils.Polygon>)> GetMergedExternalContourWithLevels(this ModularBuildingToRevit building)
        {
            if (building == null) throw new ArgumentNullException(nameof(building));
            var floorLevels = building.Blocks.SelectMany(o => o.Floors).Select(o => o.Level).Distinct().ToList();
            var resultDeep = new Dictionary<double, (double,List<SpatialUtils.Polygon>)>();
            foreach (var curLevel in floorLevels)
            {
                var floors = building.Blocks.Select(o => o.Floors.FirstOrDefault(a => a.Level == curLevel && a.Type!=FloorLayoutType.RoofLayout && a.Type!=FloorLayoutType.BasementLayout)).Where(o => o != null).ToList();
                if (floors != null && floors.Count > 0)
                {
                    // The height is taken from the first matching floor in block order; other
                    // blocks' heights at that level are ignored.
                    double floorHeight = floors[0].Height;
                    var curFloorPolygons = floors.Select(o => o.Contour).ToList();
                    List<SpatialUtils.Polygon> mergedContours = null;
                    List<SpatialUtils.Polygon> multiContour = new List<SpatialUtils.Polygon>();
                    try
                    {
                        multiContour = curFloorPolygons.Select(p => new SpatialUtils.Polygon(p.ToContour(_roundingNumber - 1, _offsetDistance * 10))).ToList();
                        mergedContours = SpatialUtils.Polygon.MergeAll(multiContour);
                    }
                    catch (Exception) { }
                    finally
                    {
                        // If merging fails, the unmerged contours are stored. If conversion itself
                        // failed, the list is empty.
                        if (mergedContours == null) mergedContours = multiContour;
                        resultDeep[curLevel] = (floorHeight, mergedContours);
                    }
                }
            }
            return resultDeep;
        }

        /// <summary>
        /// Distinct floor levels of all blocks, in order of first appearance, compared by exact
        /// double equality.
        /// </summary>
        public static List<double> GetLevels(this ModularBuildingToRevit building)
        {
            if (building == null) throw new ArgumentNullException(nameof(building));
            return building.Blocks.SelectMany(o => o.Floors).Select(o => o.Level).Distinct().ToList();
        }

        /// <summary>
        /// Returns true when every block ends with a PresetId. Blocks missing one take the
        /// building's value if the building has one; otherwise the method returns false. Example:
        /// blocks "A", null with building "P" → the second block becomes "P", true. Blocks "A", ""
        /// pass the first non-null check, so "" stays.
        /// </summary>
        public static bool CheckAndUpdatePresetIdInEachBlock(this ModularBuilding building)
        {
            if (building.Blocks.TrueForAll(bl => bl.PresetId != null))
            {
                return true;
            }
            if (building.PresetId != null)
            {
                foreach (var bl in building.Blocks)
                {
                    if (string.IsNullOrEmpty(bl.PresetId))
                    {
                        bl.PresetId = building.PresetId;
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same rule applied to the export-form building and its blocks.
        /// </summary>
        public static bool CheckAndUpdatePresetIdInEachBlock(this ModularBuildingToRevit building)
        {
            if (building.Blocks.TrueForAll(bl => bl.PresetId != null))
            {
                return true;
            }
            if (building.PresetId != null)
            {
                foreach (var bl in building.Blocks)
                {
                    if (string.IsNullOrEmpty(bl.PresetId))
                    {
                        bl.PresetId = building.PresetId;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule applied to a request and its blocks.
        /// </summary>
        public static bool CheckAndUpdatePresetIdInEachBlock(this RawModularBuildingRequest request)
        {
            if (request.Blocks.TrueForAll(bl => bl.PresetId != null))
            {
                return true;
            }
            if (request.PresetId != null)
            {
                foreach (var bl in request.Blocks)
                {
                    if (string.IsNullOrEmpty(bl.PresetId))
                    {
                        bl.PresetId = request.PresetId;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shared tolerances: _minDist drives polygon correction, thin-zone removal and
        /// edge-on-edge matching, and _minAngle is passed to polygon correction.
        /// </summary>
        private static readonly float _minDist = 0.01f;
        private static readonly float _minAngle = 5f;
        /// <summary>
        /// Used when converting floor contours to polygons; _offsetDistance is also the
        /// shrink-and-regrow amount in roof generation.
        /// </summary>
        private static readonly int _roundingNumber = 4;
        private static readonly double _offsetDistance = 0.001;
    }
}
