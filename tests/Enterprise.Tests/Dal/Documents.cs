/*
 * Builds shared test geometry: rectangle contours, 3 m floors and an old-style building with one
 * block, one layout pack and one container. The copy, BSON and migration tests assert on these
 * exact numbers (block at x = 10, floors at 0 and 3 m, a 4 × 3 rectangle), so changing a value
 * here changes results there.
 */
using System;
using System.Collections.Generic;
using Platform.Nemesis.DAL.Models;

namespace Enterprise.Tests.Dal
{
    internal static class Documents
    {
        /// <summary>
        /// Corners run (x1,y1), (x2,y1), (x2,y2), (x1,y2); Rectangle(0, 0, 4, 3) gives (0,0),
        /// (4,0), (4,3), (0,3).
        /// </summary>
        internal static RawLayoutContour Rectangle(double x1, double y1, double x2, double y2)
        {
            return new RawLayoutContour
            {
                Contour = new List<Point2DDB>
                {
                    new Point2DDB { X = x1, Y = y1 }, new Point2DDB { X = x2, Y = y1 },
                    new Point2DDB { X = x2, Y = y2 }, new Point2DDB { X = x1, Y = y2 }
                }
            };
        }

        /// <summary>
        /// Every floor gets a new Uuid, height 3, the 4 × 3 rectangle in its own coordinates and an
        /// empty user data dictionary, so two floors differ only by z, name and id.
        /// </summary>
        internal static Floor FloorAt(double z)
        {
            return new Floor
            {
                Uuid = Guid.NewGuid(),
                Name = "Floor at " + z,
                Position = new Point3DDB { Z = z },
                Rotation = Rotation3DDB.GetDefaultWithZRotation(0),
                UserData = new Dictionary<string, object>(),
                Height = 3,
                Contour = Rectangle(0, 0, 4, 3)
            };
        }

        // One block at x = 10 with floors at 0 and 3 m; the old container maps the ground floor to a variant.
        internal static Building OldBuilding()
        {
            var block = new Block
            {
                Uuid = Guid.NewGuid(),
                Name = "Block A",
                Position = new Point3DDB { X = 10 },
                Rotation = Rotation3DDB.GetDefaultWithZRotation(0),
                Floors = new List<Floor> { FloorAt(0), FloorAt(3) }
            };
            // The variant has no units, and the pack is referenced from the container by its Uuid.
            var variant = new RawLayoutVariant { Uuid = Guid.NewGuid(), Name = "Variant", Units = new List<UnitPositionObject>() };
            var pack = new RawLayoutPack { Uuid = Guid.NewGuid(), Name = "Pack", Variants = new List<RawLayoutVariant> { variant } };
            // LayoutId and BlockId point at the pack and block above; the map is keyed by string
            // ids from GetId, block id to floor id to variant id, and maps only the ground floor,
            // which leaves the upper floor for the migration to place.
            var container = new RawLayoutContainer
            {
                Uuid = Guid.NewGuid(),
                LayoutId = pack.Uuid,
                BlockId = block.Uuid,
                Position = new Point3DDB(),
                Rotation = Rotation3DDB.GetDefaultWithZRotation(0),
                BlockToFloorToLayoutVarianMap = new Dictionary<string, Dictionary<string, string>>
                {
                    [block.GetId()] = new Dictionary<string, string> { [block.Floors[0].GetId()] = variant.GetId() }
                }
            };
            // LayoutGroups holds the pack the container points at; Units and Levels are left for
            // the migration to fill.
            return new Building
            {
                Uuid = Guid.NewGuid(),
                Name = "Building",
                Blocks = new List<Block> { block },
                LayoutGroups = new List<RawLayoutPack> { pack },
                LayoutContainers = new List<RawLayoutContainer> { container }
            };
        }
    }
}
