/*
 * Tests the converter that moves old buildings, where layout containers map block floors to
 * variants, to the level-based form. Levels come from floor elevations, new containers are keyed
 * by level id, and floors no old container covers get a single-floor pack, a variant and a unit.
 * OptionMigrate converts a whole option; MigrateBuilding runs on an instance built with an
 * identity function. Results are written into the given buildings, and the returned list holds
 * errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Platform.Nemesis.Application.Converters;
using Platform.Nemesis.DAL.Models;
using Xunit;

namespace Enterprise.Tests.Dal
{
    public class MigrationTests
    {
        [Fact]
        public void OptionMigrateMakesLevelsAndNewContainers()
        {
            var building = Documents.OldBuilding();
            var block = building.Blocks[0];
            var variantId = building.LayoutGroups[0].Variants[0].Uuid;
            var option = new OptionDB { ID = "option", Buildings = new List<Building> { building } };

            var errors = MigrationyConverter.OptionMigrate(option);

            Assert.Empty(errors);
            var migrated = option.Buildings.Single();
            // Floors at 0 and 3 m, each 3 m high, give levels at 0 and 3 plus a roof level at 3 +
            // 3 = 6, named by three-digit index.
            Assert.Equal(new[] { "Level 000", "Level 001", "Level 002" }, migrated.Levels.Select(l => l.Name));
            Assert.Equal(new[] { 0.0, 3.0, 6.0 }, migrated.Levels.Select(l => l.Elevation));
            // Every old floor is marked NotGenerate once it has been migrated.
            Assert.All(block.Floors, f => Assert.True(f.NotGenerate));

            // The old container keeps its variant on the ground floor, up to the level at 3 m.
            Assert.Equal(2, migrated.LayoutContainersNew.Count);
            var fromOld = migrated.LayoutContainersNew[0];
            // The old container sits at the origin inside the block at x = 10, so the new
            // container lands at x = 10.
            Assert.Equal(10.0, fromOld.Position.X, 6);
            Assert.Equal(0.0, fromOld.Position.Z, 6);
            var oldEntry = Assert.Single(fromOld.LevelToLayoutVariant);
            // Keys are level ids as strings from Helper.GetId, while TopLevelId holds the Guid of
            // the next level up.
            Assert.Equal(Helper.GetId(migrated.Levels[0].Uuid), oldEntry.Key);
            Assert.Equal(variantId, oldEntry.Value.VariantId);
            Assert.Equal(migrated.Levels[1].Uuid, oldEntry.Value.TopLevelId);

            // The unmapped upper floor becomes a single-floor pack, a variant and a unit placed by the block.
            var fromBlock = migrated.LayoutContainersNew[1];
            // A container made from a block reuses the block's Uuid, and its variant reuses the
            // floor's Uuid.
            Assert.Equal(block.Uuid, fromBlock.Uuid);
            var blockEntry = Assert.Single(fromBlock.LevelToLayoutVariant);
            Assert.Equal(Helper.GetId(migrated.Levels[1].Uuid), blockEntry.Key);
            Assert.Equal(block.Floors[1].Uuid, blockEntry.Value.VariantId);
            Assert.Equal(migrated.Levels[2].Uuid, blockEntry.Value.TopLevelId);
            Assert.Equal(2, migrated.LayoutGroups.Count);
            Assert.True(migrated.LayoutGroups[1].IsSingleFloorOnly);
            var unit = Assert.Single(migrated.Units);
            // The unit contour is the floor's 4 × 3 rectangle shifted by the block's x = 10: x
            // 0..4 becomes 10..14, and y stays 0..3.
            Assert.Equal(new[] { 10.0, 14.0, 14.0, 10.0 }, unit.Contour.Select(p => p.X));
            Assert.Equal(new[] { 0.0, 0.0, 3.0, 3.0 }, unit.Contour.Select(p => p.Y));
        }

        [Fact]
        public void BlocksOfOneHeightShareTheirRoofLevel()
        {
            // Two separate blocks with the same floor elevations.
            var blocks = new List<Block> { Documents.OldBuilding().Blocks[0], Documents.OldBuilding().Blocks[0] };

            // The second argument is a tolerance; both blocks yield the same three elevations,
            // which collapse into one level each.
            var levels = MigrationyConverter.GenerateLevels(blocks, 0.001);

            Assert.Equal(new[] { 0.0, 3.0, 6.0 }, levels.Select(l => l.Elevation));
            // Level ids are sequential from 0.
            Assert.Equal(new[] { 0, 1, 2 }, levels.Select(l => l.Id));
        }

        [Fact]
        public void ContainersWithUnknownBlockOrLayoutAreDropped()
        {
            var building = Documents.OldBuilding();
            var good = building.LayoutContainers[0];
            // Three broken copies: one names an unknown block, one an unknown layout, and one has
            // an empty floor map.
            var noBlock = good.DeepCopy();
            noBlock.BlockId = Guid.NewGuid();
            var noLayout = good.DeepCopy();
            noLayout.LayoutId = Guid.NewGuid();
            var emptyMap = good.DeepCopy();
            emptyMap.BlockToFloorToLayoutVarianMap.Clear();
            building.LayoutContainers = new List<RawLayoutContainer> { noBlock, noLayout, emptyMap };

            // The identity function passed to the constructor leaves values unchanged.
            var errors = new MigrationyConverter(v => v).MigrateBuilding(building);

            Assert.Empty(errors);
            // Only the container made from the block's own floors is left; both floors go into it.
            var container = Assert.Single(building.LayoutContainersNew);
            Assert.Equal(building.Blocks[0].Uuid, container.Uuid);
            // With no valid old container, both floors go into the block container and each floor
            // becomes a unit.
            Assert.Equal(2, container.LevelToLayoutVariant.Count);
            Assert.Equal(2, building.Units.Count);
        }

        [Fact]
        public void FilterOutUnusedUnitsOldKeepsPlacedUnits()
        {
            var building = Documents.OldBuilding();
            var used = new RawUnit { Uuid = Guid.NewGuid() };
            var unused = new RawUnit { Uuid = Guid.NewGuid() };
            building.Units = new List<RawUnit> { used, unused };
            // A unit counts as used when some variant's position object names it in SourceUnitId.
            building.LayoutGroups[0].Variants[0].Units.Add(new UnitPositionObject { Uuid = Guid.NewGuid(), SourceUnitId = used.Uuid });

            var result = MigrationyConverter.FilterOutUnusedUnitsOld(new List<Building> { building });

            Assert.Equal(used.Uuid, Assert.Single(result[0].Units).Uuid);
        }

        [Fact]
        public void MyDistinctByChecksItsArguments()
        {
            // The first item of each key is kept: 1 (odd) is kept, 3 (odd) is dropped and 2 (even)
            // is kept, giving [1, 2].
            Assert.Equal(new[] { 1, 2 }, new[] { 1, 3, 2 }.MyDistinctBy(i => i % 2).ToArray());
            // The throws are raised when MyDistinctBy is called, without enumerating the result.
            Assert.Throws<ArgumentNullException>(() => ((int[])null).MyDistinctBy(i => i));
            Assert.Throws<ArgumentNullException>(() => new[] { 1 }.MyDistinctBy<int, int>(null));
        }
    }
}
