/*
 * Migrates buildings from a model where layout containers map block and floor ids to layout
 * variants, to one where containers map building levels to variants. Levels are first derived from
 * floor elevations, and each floor is tagged with its level name in its user data. Old containers
 * are then rebuilt against those levels, and they flag the floors they cover. Every floor left
 * unflagged becomes its own single-floor layout pack, container and unit. Levels are sorted and
 * renamed at the end, so any lookup by level name must happen before that step.
 */
using DesignData.JsonHelper;
using MathNet.Spatial.Euclidean;
using Models.Externals.Revit;
using Platform.Nemesis.DAL.Models;
using SpatialUtils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CoordinateSystem = MathNet.Spatial.Euclidean.CoordinateSystem;
using UnitVector3D = MathNet.Spatial.Euclidean.UnitVector3D;
using Level = Models.MixuseBuilding.Level;

namespace Platform.Nemesis.Application.Converters
{
    /// <summary>
    /// Holds the unit conversion and tolerances for one migration run; the static members can be
    /// used without an instance.
    /// </summary>
    public class MigrationyConverter
    {
        /// <summary>
        /// Applied only through ConvertUnit and the public tolerance properties; the private
        /// migration steps compare against the raw _eps.
        /// </summary>
        private readonly Func<double, double> _convertUnit;

        private readonly double _eps = Models.Externals.Revit.Extentions.MagicEps;

        private readonly double _minEdgeLength = Models.Externals.Revit.Extentions.MinEdgeLength;

        private readonly float _minAngleAsInRevit = Models.Externals.Revit.Extentions.MagicMinAngle;

        /// <summary>
        /// Tolerance converted by the supplied unit function, whereas internal level matching
        /// passes _eps unconverted.
        /// </summary>
        public double Eps => ConvertUnit(_eps);
        public float AngleDegreesEps => _minAngleAsInRevit;
        /// <summary>
        /// Minimum edge length, converted to the target unit and narrowed to float.
        /// </summary>
        public float MinDistForRevit => (float)ConvertUnit(_minEdgeLength);

        /// <summary>
        /// Number of decimals used for level elevations and migrated contour coordinates.
        /// </summary>
        private readonly int _rounding = Models.Externals.Revit.Extentions.GeometryConverterRounding;

        public MigrationyConverter(Func<double, double> convertUnit)
        {
            _convertUnit = convertUnit;
        }

        /// <summary>
        /// Trims each building's Units in place to those referenced by a variant reachable from one
        /// of its layout containers, and returns the same list. A container whose LayoutId matches
        /// no layout group contributes nothing, so its units are dropped unless another container
        /// references them.
        /// </summary>
        public static List<Building> FilterOutUnusedUnitsOld(List<Building> buildings)
        {
            foreach (var b in buildings)
            {
                var unitIds = new List<Guid>();
                var variants = new List<RawLayoutVariant>();
                foreach (var container in b.LayoutContainers)
                {
                    var layoutPack = b.LayoutGroups.FirstOrDefault(o => o.Uuid == container.LayoutId);
                    if (layoutPack == null)
                        continue;
                    foreach (var blockToLayoutVariant in container.BlockToFloorToLayoutVarianMap ?? new Dictionary<string, Dictionary<string, string>>())
                    {
                        // Each floor id maps to a variant id; ids with no matching variant in the
                        // pack are skipped by the null filter.
                        variants.AddRange(blockToLayoutVariant.Value.Select(o =>
                               layoutPack.Variants.FirstOrDefault(oo => o.Value.Equals(oo.GetId()))
                            ).Where(o => o != null));
                    }
                }
                variants = variants.Distinct().ToList();
                foreach (var variant in variants)
                {
                    foreach (var unit in variant.Units ?? new List<UnitPositionObject>())
                    {
                        var unitID = unit.GetUnitId();
                        if (!unitIds.Contains(unit.GetUnitId()))
                        { unitIds.Add(unitID); }
                    }
                }
                // Units not collected above are removed; a building with no mappable containers
                // ends with an empty unit list.
                b.Units = b.Units.Where(o => unitIds.Contains(o.Uuid)).ToList();
            }
            return buildings;
        }

        /// <summary>
        /// Builds a level for every distinct floor bottom elevation, plus the top of each block's
        /// last floor when no bottom level lies within eps of it. For example, a block at Z 0 with
        /// floors at Z 0 and 3 and a last floor height of 3 gives levels at 0, 3 and 6, with ids 0,
        /// 1 and 2.
        /// </summary>
        public static List<Level> GenerateLevels(List<Block> blocks, double eps)
        {
            var res =
                       blocks.SelectMany(bl => (bl.Floors ?? new List<Floor>()).Select(fl =>
                       {
                           var elevation = fl.Position.Z + bl.Position.Z;
                           var elevationName = Level.GetLevelName(elevation);
                           // Side effect relied on later: MigrateLayoutContainer and
                           // MigrateBlockFloors read this entry to find a floor's bottom level by
                           // name.
                           fl._userData["levelMarkBackend"] = elevationName.AsJson();
                           return (elevation, elevationName); })).ToList()
                       .MyDistinctBy(o => o.elevationName)
                       .OrderBy(d => d.elevation)
                       .Select((elevation, index) => new Level()
                       {
                           Id = index,
                           Identity = elevation.elevationName,
                           Elevation = elevation.elevation
                       }).ToList();
            // Top levels are compared only against bottom levels by eps; duplicates among the tops
            // themselves are removed by name only.
            var levels = blocks.Where(o => o.Floors != null && o.Floors.Count > 0).Select(o => (o, o.Floors.Last())).Select(fl => new Level()
            {
                Id = -1,
                Identity = Level.GetLevelName(fl.Item2.Position.Z + fl.Item1.Position.Z + fl.Item2.GetHeight()),
                Elevation = fl.Item2.Position.Z + fl.Item1.Position.Z + fl.Item2.GetHeight()
            }).Where(o => res.Where(el => Utils.Equals(o.Elevation, el.Elevation, eps)).Count() == 0).MyDistinctBy(o => o.Identity).ToList();
            res.AddRange(levels);
            // Ids are reassigned so they match the final elevation order.
            res = res.OrderBy(o => o.Elevation).Select((o, ind) => { o.Id = ind; return o; }).ToList();
            return res;
        }

        public double ConvertUnit(double value) { return _convertUnit(value); }

        /// <summary>
        /// Runs a migration with no unit conversion.
        /// </summary>
        public static List<string> OptionMigrate(OptionDB option)
        {
            var m = new MigrationyConverter((v) => v);
            return m.MigrateOption(option);
        }

        /// <summary>
        /// The buildings are changed in place by MigrateBuilding; the rebuilt list is stored on the
        /// option only when no error was collected.
        /// </summary>
        public List<string> MigrateOption(OptionDB option)
        {
            var errors = new ConcurrentBag<string>();
            var buildings = (option.Buildings ?? new List<Building>()).Select(bl => MigrateBuilding(bl, errors, _eps)).ToList();
            if (errors.Count == 0)
                option.Buildings = buildings;
            return errors.ToList();
        }

        /// <summary>
        /// Migrates one building in place; only the collected errors are returned.
        /// </summary>
        public List<string> MigrateBuilding(Building building)
        {
            var errors = new ConcurrentBag<string>();
            building = MigrateBuilding(building, errors, _eps);
            return errors.ToList();
        }

        /// <summary>
        /// Composes the block's coordinate system with the old container's to find where the
        /// container now sits. Only the Z rotation is recomputed; order, X, Y rotation and the flip
        /// come from the old container.
        /// </summary>
        public static (Point3DDB, Rotation3DDB, FlipObject) MigrateCoorSys(ILocalCS block, ILocalCS oldLC)
        {
            var blockCS = (block.GetCoordinateSystem());
            var oldCS = (oldLC.GetCoordinateSystem());
            var newCS = blockCS.Transform(oldCS);
            var point = new Point3DDB()
            {
                X = newCS.Origin.X,
                Y = newCS.Origin.Y,
                Z = newCS.Origin.Z
            };
            // Signed angle about Z from world X to the new X axis; if the new X axis points along
            // world Y, Z becomes about π/2.
            var rotateAxis = UnitVector3D.XAxis.SignedAngleTo(newCS.XAxis, UnitVector3D.ZAxis);
            var rot = new Rotation3DDB()
            {
                Order = oldLC.Rotation.Order,
                X = oldLC.Rotation.X,
                Y = oldLC.Rotation.Y,
                Z = rotateAxis.Radians,
            };
            var flip = oldLC.Flip.DeepCopy();
            return (point, rot, flip);
        }

        /// <summary>
        /// Expects LayoutContainers, LayoutGroups and Units to be non-null. Old containers are
        /// migrated before block floors because MigrateLayoutContainer sets NotGenerate on the
        /// floors it covers, and MigrateBlockFloors skips those floors.
        /// </summary>
        private Building MigrateBuilding(Building building, ConcurrentBag<string> erros, double eps)
        {
            if (building.Blocks == null)
            { building.Blocks = new List<Block>(); }
            // Uses _eps, not the eps argument, when merging top levels.
            var levels = GenerateLevels(building.Blocks, _eps);
            building.Levels = levels
                .Select(MigrateLevel)
                .ToList();

            // Floors lists are made non-null here because MigrateLayoutContainer searches them
            // directly.
            building.Blocks.ForEach((Block bl) =>
            {
                if (bl.Floors == null) { bl.Floors = new List<Floor>(); }
                bl.Floors.ForEach(
                (Floor fl) =>
                {
                    // Clears any earlier flag so that only this run's containers decide which
                    // floors are covered.
                    fl.NotGenerate = false;
                });
            });

            building.LayoutContainersNew = building.LayoutContainers
                .Select(o => MigrateLayoutContainer(building, o, eps))
                .Where(o => o != null)
                .ToList();

            // Blocks with no generated units are dropped, so they get neither a pack nor a
            // container.
            var floorsInfoData =
                building.Blocks
                  .Select((bl, index) => MigrateBlockFloors(index, bl, building.Levels, erros))
                  .Where(o => o.Item3.Count > 0)
                  .ToList();

            building.LayoutContainersNew.AddRange(floorsInfoData.Select(o => o.Item1).ToList());
            building.LayoutGroups.AddRange(floorsInfoData.Select(o => o.Item2).ToList());
            building.Units.AddRange(floorsInfoData.SelectMany(o => o.Item3).ToList());

            // Final renumbering: levels are sorted and renamed by index, keeping Uuid and
            // elevation, so container references by Uuid stay valid while the earlier names stop
            // matching floor level marks.
            building.Levels = building.Levels
                .OrderBy(o => o.Elevation)
                .Select((l, ind) =>
                new BuildingLevel()
                {
                    Uuid = l.Uuid,
                    Name = BuildingLevel.GetLevelName(ind),
                    Elevation = l.Elevation
                })
                .ToList();

            return building;
        }

        /// <summary>
        /// Gives each level a fresh Uuid and rounds its elevation; the index is not used.
        /// </summary>
        private BuildingLevel MigrateLevel(Level level, int ind)
        {
            if (level == null) return null;
            return new BuildingLevel()
            {
                Uuid = Guid.NewGuid(),
                Name = level.Identity,
                Elevation = Math.Round(level.Elevation, _rounding)
            };
        }

        /// <summary>
        /// Rebuilds one old container against the building's levels, or returns null when it has no
        /// mappings or its block or layout group is missing. Each valid floor-to-variant entry
        /// becomes an entry keyed by its bottom level's id, naming the variant and the level at the
        /// floor's top.
        /// </summary>
        private RawLayoutContainerNew MigrateLayoutContainer(Building building, RawLayoutContainer oldLC, double eps)
        {
            if (oldLC == null ||
                building == null ||
                building.Blocks == null
                ) { return null; }
            if (oldLC.BlockToFloorToLayoutVarianMap == null || oldLC.BlockToFloorToLayoutVarianMap.Count < 1) return null;
            var container = new RawLayoutContainerNew()
            {
                Uuid = oldLC.Uuid,
                LayoutId = oldLC.LayoutId,
                LevelToLayoutVariant = new Dictionary<string, RawLayoutVariantLevel>()
            };

            var blockOld = building.Blocks.FirstOrDefault(o => o.Uuid == oldLC.BlockId);
            if (blockOld == null)
            {
                Console.WriteLine(String.Format("[{0}]: Error: there is not a Block with id:[{1}]"
                    , "MigrateLayoutContainer", oldLC.BlockId));
                return null;
            }

            (container.Position, container.Rotation, container.Flip) = MigrateCoorSys(blockOld, oldLC);
            // Elevation is now carried by the levels, so the container is placed at Z 0.
            container.Position.Z = 0;

            var layoutPack = building
                .LayoutGroups.FirstOrDefault(gr => gr.Uuid == oldLC.LayoutId);
            if (layoutPack == null)
            {
                Console.WriteLine(String.Format("[{0}]: Error: there is not a LayoutGroup with id:[{1}]"
                    , "MigrateLayoutContainer", oldLC.LayoutId));
                return null;
            }

            foreach (var bl in oldLC.BlockToFloorToLayoutVarianMap)
            {
                var block = building.Blocks.FirstOrDefault(o => o.GetId().Equals(bl.Key));
                if (block != null)
                    foreach (var o in bl.Value)
                    {
                        var floor = block.Floors.FirstOrDefault(fl => fl.GetId().Equals(o.Key));
                        if (floor == null)
                        {
                            Console.WriteLine("[MigrateLayoutContainer]: Block[Uuid=" + bl.Key + "] does not have a Floor with Uuid=[" + o.Key + "]");
                            continue;
                        }
                        var variant = layoutPack.Variants.FirstOrDefault(lv => lv.GetId().Equals(o.Value));
                        if (variant == null)
                        {
                            Console.WriteLine(String.Format("[{0}]: layoutgroup[Uuid={1}] does not have a Variant with Uuid=[{2}]"
                                , "MigrateLayoutContainer", oldLC.LayoutId, o.Value));
                            continue;
                        }
                        // Level name written by GenerateLevels; it matches BuildingLevel names
                        // only before the final renaming in MigrateBuilding.
                        var levelMark = (string)floor.UserData["levelMarkBackend"];
                        var levelBottom = building.Levels.FirstOrDefault(lvl => lvl.Name.Equals(levelMark));
                        if (levelBottom == null) { Console.WriteLine("[MigrateLayoutContainer]: Building.Levels[Uuid=" + levelMark + "] is not presented!"); continue; }
                        // For example, a bottom level at 3.0 and a floor height of 3.0 give a top
                        // of 6.0, which reuses an existing level within _eps of 6.0 or creates
                        // one.
                        var levelTop = levelBottom.Elevation + floor.GetHeight();
                        var levelTopStr = building.Levels.FirstOrDefault(lvl => Utils.Equals(lvl.Elevation, levelTop, _eps));
                        if (levelTopStr == null)
                        {
                            levelTopStr = new BuildingLevel() { Uuid = Guid.NewGuid(), Name = Level.GetLevelName(levelTop), Elevation = Math.Round(levelTop, _rounding) };
                            // Added to building.Levels so later floors and MigrateBlockFloors can
                            // find it.
                            building.Levels.Add(levelTopStr);
                        }
                        // Marks the floor as covered so MigrateBlockFloors does not generate a
                        // unit for it.
                        floor.NotGenerate = true;
                        var variantLevel = new RawLayoutVariantLevel()
                        {
                            VariantId = variant.Uuid,
                            TopLevelId = levelTopStr.Uuid
                        };
                        var levelStr = Helper.GetId(levelBottom.Uuid);
                        // A later floor with the same bottom level overwrites an earlier entry.
                        container.LevelToLayoutVariant[levelStr] = variantLevel;
                    }
            }

            return container;
        }
        
        /// <summary>
        /// Turns every uncovered floor of a block that has a contour into a variant and unit in a
        /// new single-floor pack. The pack and container share the block's Uuid, and the container
        /// copies the block's placement with Z zeroed. Expects block.Position to be non-null, since
        /// its Z is set afterward. New top levels are added to the shared levels list.
        /// </summary>
        private (RawLayoutContainerNew, RawLayoutPack, List<RawUnit>) MigrateBlockFloors(int blInd, Block block, List<BuildingLevel> levels, ConcurrentBag<string> erros)
        {
            var blockCS = block.GetCoordinateSystem();
            var blockPack = new RawLayoutPack()
            {
                Uuid = block.Uuid,
                Name = block.Name,
                Variants = new List<RawLayoutVariant>(),
                IsSingleFloorOnly = true,
            };
            var resLC = new RawLayoutContainerNew()
            {
                Uuid = block.Uuid,
                LayoutId = blockPack.Uuid,
                LevelToLayoutVariant = new Dictionary<string, RawLayoutVariantLevel>(),
                Position = block.Position?.DeepCopy(),
                Rotation = block.Rotation?.DeepCopy(),
                Flip = block.Flip?.DeepCopy()
            };
            resLC.Position.Z = 0;
            var variants = block.Floors
                .Where(fl => !fl.NotGenerate && fl.Contour != null)
                .Select(fl =>
                {
                    var levelMark = (string)fl.UserData["levelMarkBackend"];
                    var levelBottom = levels.FirstOrDefault(o => o.Name.Equals(levelMark));
                    // A missing bottom level yields an all-default tuple, which the null filter
                    // below removes.
                    if (levelBottom == null) { Console.WriteLine("[MigrateBlockFloors]: Building.Levels[Uuid=" + levelMark + "] is not presented!"); return (default(RawLayoutVariant), default(RawUnit), default((BuildingLevel, RawLayoutVariantLevel))); }
                    var levelTop = levelBottom.Elevation + fl.GetHeight();
                    var levelTopStr = levels.FirstOrDefault(o => Utils.Equals(o.Elevation, levelTop, _eps));
                    if (levelTopStr == null)
                    {
                        levelTopStr = new BuildingLevel()
                        {
                            Uuid = Guid.NewGuid(),
                            Name = Level.GetLevelName(levelTop),
                            Elevation = Math.Round(levelTop, _rounding)
                        };
                        levels.Add(levelTopStr);
                    }
                    var (variant, unit) = MigrateFloor(levelBottom, fl, blockCS, erros);
                    var variantLevel = new RawLayoutVariantLevel()
                    {
                        VariantId = variant.Uuid,
                        TopLevelId = levelTopStr.Uuid
                    };
                    return (variant, unit, (levelBottom, variantLevel));
                })
                .Where(o => o.Item1 != null)
                .ToList();
            var units = variants.Select(o => o.Item2).ToList();
            blockPack.Variants.AddRange(variants.Select(o => o.Item1).ToList());
            foreach (var (level, variantLevel) in variants.Select(o => o.Item3))
            {
                // Two floors on the same bottom level: the second variant's units are merged into
                // the already mapped variant, and the second variant stays in the pack.
                if (resLC.LevelToLayoutVariant.ContainsKey(level.GetId()))
                {
                    var rp = blockPack.Variants.FirstOrDefault(o => o.Uuid == resLC.LevelToLayoutVariant[level.GetId()].VariantId);
                    if (rp != null)
                    {
                        var rp2 = blockPack.Variants.FirstOrDefault(o => o.Uuid == variantLevel.VariantId);
                        if (rp2 != null) rp.Units.AddRange(rp2.Units);
                    }
                }
                else
                {
                    resLC.LevelToLayoutVariant[level.GetId()] = variantLevel;
                }
            }
            return (resLC, blockPack, units);
        }

        /// <summary>
        /// Maps a point from block-local coordinates to the coordinates given by blockCS.
        /// </summary>
        public static MathNet.Spatial.Euclidean.Point3D Transform(Point3DDB point, CoordinateSystem blockCS)
        {
            var ptOld = new MathNet.Spatial.Euclidean.Point3D(point.X, point.Y, point.Z);
            var pt = blockCS.Transform(ptOld);
            return pt;
        }

        /// <summary>
        /// Makes a variant and a unit from one floor that share the floor's Uuid. The contour and
        /// holes are converted to block-parent coordinates, and the variant places one unit at its
        /// origin with no rotation, pointing back to the floor through SourceUnitId.
        /// </summary>
        public (RawLayoutVariant, RawUnit) MigrateFloor(BuildingLevel bottomLevel, Floor floor, CoordinateSystem blockCS, ConcurrentBag<string> erros)
        {
            var floorCS = floor.GetCoordinateSystem();
            Point2DDB MigrateFloorPoint(Point2DDB pt)
                => MigratePoint(blockCS, pt, floorCS, _rounding);
            var contour = floor.Contour.ExternalLoop().Select(MigrateFloorPoint).ToList();
            var holes = floor.Contour.InternalLoops().Select(pts => pts.Select(MigrateFloorPoint).ToList()).ToList();
            // Also flags the floor as generated, matching what MigrateLayoutContainer does for
            // covered floors.
            floor.NotGenerate = true;
            RawUnit unit = new RawUnit()
            {
                Uuid = floor.Uuid,
                Name = floor.GetName(),
                Type = "floorUnitDummyType",
                UnitId = string.Empty,
                Contour = contour,
                Holes = holes,
                ElementId = -1,
                UniqueId = string.Empty
            };
            return (new RawLayoutVariant()
            {
                Uuid = floor.Uuid,
                Name = floor.GetName(),
                Contours = new List<RawLayoutContour>() { new RawLayoutContour() { Contour = unit.Contour, Holes = unit.Holes } },
                Units = new List<UnitPositionObject>() { new UnitPositionObject() { Uuid = Guid.NewGuid(), Name = " Unit from floor " + floor.Name, Position = new Point3DDB(), Rotation = Rotation3DDB.GetDefaultWithZRotation(0), Flip = new FlipObject(), SourceUnitId = floor.Uuid } }
            }, unit);
        }
        /// <summary>
        /// Rounds the floor-local point, applies the floor and then the block transform, and rounds
        /// again. For example, if rounding were 2, the floor transform a shift of (10, 0, 0) and
        /// the block transform the identity, the point (1.23456, 2) would become (11.23, 2).
        /// </summary>
        private static Point2DDB MigratePoint(CoordinateSystem blockCS, Point2DDB pt, CoordinateSystem floorCS, int rounding)
        {
            var ptFloorNew = new Point3D(Math.Round(pt.X, rounding), Math.Round(pt.Y, rounding), 0);
            var pt2 = floorCS.Transform(ptFloorNew);
            var pt3 = blockCS.Transform(pt2);
            // The Z coordinate is dropped after the transforms.
            var res = new Point2DDB() { X = Math.Round(pt3.X, rounding), Y = Math.Round(pt3.Y, rounding) };
            return res;
        }
    }
}
