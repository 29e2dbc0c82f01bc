/*
 * Exercises the Revit conversion helpers on Extentions. They turn unit wall and opening
 * definitions into wall geometry and back, map opening types in both directions, and choose an
 * asset identity when none is given. They also build walls and beams for export and collect the
 * units a building refers to. The two shared builders make a straight wall along X with a window
 * centred at 0.5, so many expected values come from their fixed numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using Models.Architecture;
using Models.Architecture.Common;
using Models.Externals.Revit;
using Newtonsoft.Json;
using Xunit;

namespace Enterprise.Tests.Revit
{
    public class RevitElementTests
    {
        /// <summary>
        /// Only the type and the centre position vary; offset 0.9, width 1.2, height 1.5, id 4 and
        /// asset "W1" are fixed.
        /// </summary>
        private static UnitOpeningDefRevit Opening(string type, float centre) =>
            new UnitOpeningDefRevit { Id = 4, Type = type, CentRelatPos = centre, Offset = 0.9f, Width = 1.2f, Height = 1.5f, AssetIdentity = "W1" };

        /// <summary>
        /// The wall runs from (0,0) to (x2,0) with element id 77, base offset 3.2 and one window at
        /// centre 0.5.
        /// </summary>
        private static UnitWallDef2Revit Wall(string type, float x2) => new UnitWallDef2Revit
        {
            Type = type, ElementId = 77, BaseOffset = 3.2, Openings = new List<UnitOpeningDefRevit> { Opening("window", 0.5f) },
            Geom = new List<List<float>> { new List<float> { 0, 0 }, new List<float> { x2, 0 } },
        };

        [Fact]
        public void UnitWallAndOpeningConversion()
        {
            // A null assembly name still gives an assembly with the requested thickness.
            var assembly = Extentions.GetWallAssembly(null, 0.3f);
            var wall = Extentions.GenerateWallDef(Wall(UnitWallDefRevitBase.IntWall, 4), assembly, 2.8);

            // The path follows Geom along X, and its end Z equals BaseOffset 3.2. StartHeight is
            // the 2.8 passed in, and for a wall along +X the face vector points to +Y.
            Assert.Equal((0f, 4f, 3.2f), (wall.Path.Start.X, wall.Path.End.X, wall.Path.End.Z));
            Assert.Equal((2.8, 0f, 1f), (wall.StartHeight, wall.FaceVector.X, wall.FaceVector.Y));
            Assert.Equal((77L, 3.2), (wall.ElementId, wall.BaseOffset));
            var opening = Assert.Single(wall.Openings);
            // The relative centre 0.5 becomes Position.X and the Offset becomes Position.Y. The
            // type string "window" maps to OpeningType.Window.
            Assert.Equal((OpeningType.Window, 0.5, 0.9f, 1.2f), (opening.OpeningType, opening.Position.X, (float)opening.Position.Y, (float)opening.Size.Width));

            var back = Extentions.ConvertOpening(opening);
            // Converting back restores the type and height, but the direction comes out as "left"
            // and WallId as -1.
            Assert.Equal(("window", "left", -1, 1.5f), (back.Type, back.Dir, back.WallId, back.Height));

            var v2 = new WallDefinitionV2
            {
                Geom = new List<List<float>> { new List<float> { 0, 0 }, new List<float> { 0, 5 } }, Elevation = 6, UserHeight = 4,
                Assembly = assembly, Orientation = new Position { X = 2 }, Openings = new List<UnitOpeningDefRevit>(),
            };
            // For a V2 definition, StartHeight is UserHeight (4) rather than the 3 passed in. The
            // path sits at Elevation 6, and the face vector follows Orientation, here +X.
            var fromV2 = Extentions.GenerateWallDef(v2, 3);
            Assert.Equal((4.0, 6f, 1f, 0f), (fromV2.StartHeight, fromV2.Path.Start.Z, fromV2.FaceVector.X, fromV2.FaceVector.Y));
        }

        [Fact]
        public void OpeningTypesMapBothWays()
        {
            // The enum-to-string direction loses detail: Entry becomes "door" and LiftDoor becomes
            // "unknown". Parsing a string ignores case, and an unrecognised string becomes
            // OpeningType.Opening.
            Assert.Equal("door", Extentions.ConvertOpeningType(OpeningType.Entry));
            Assert.Equal("unknown", Extentions.ConvertOpeningType(OpeningType.LiftDoor));
            Assert.Equal(OpeningType.Door, Extentions.ConvertOpeningType("DOOR"));
            Assert.Equal(OpeningType.Opening, Extentions.ConvertOpeningType("skylight"));
        }

        [Fact]
        public void NullAssetFallsBackToPresetThenToAssemblyName()
        {
            var assembly = Extentions.GetWallAssembly("Brick", 0.3f);
            var preset = new UnitsPresetDefinition { DefaultAssets = new AssetIdentities { WallExternal = "ExtPreset", WallInternal = "" } };
            var ext = new UnitWallDef2Revit { Type = UnitWallDefRevitBase.ExtWall };
            var inner = new UnitWallDef2Revit { Type = UnitWallDefRevitBase.IntWall };

            // An explicit AssetIdentity wins. Otherwise the preset default for the wall's type is
            // used. An empty preset value, or a preset with no defaults, falls back to a name
            // built from the assembly kind and thickness, and the "Brick" passed to
            // GetWallAssembly does not appear in that name.
            Assert.Equal("Own", Extentions.FixNullAsset(preset, assembly, new UnitWallDef2Revit { AssetIdentity = "Own" }));
            Assert.Equal("ExtPreset", Extentions.FixNullAsset(preset, assembly, ext));
            Assert.Equal("Regular Wall_Wall-0.3", Extentions.FixNullAsset(preset, assembly, inner));
            Assert.Equal("Regular Wall_Wall-0.3", Extentions.FixNullAsset(new UnitsPresetDefinition(), assembly, ext));
        }

        [Fact]
        public void ElementBuilders()
        {
            var ext = Extentions.GetWallAssembly("Ext", 0.4f);
            var wallDef = Wall(UnitWallDefRevitBase.ExtWall, 8);
            wallDef.AssetIdentity = "Brick";
            wallDef.Openings.Add(Opening("opening", 0.1f));
            // The tuple holds the wall definition, its openings and its 2D line, which is the
            // shape GetWall expects for a unit wall.
            var unitWall = (wallDef, wallDef.Openings, Extentions.GetWallLine2D(wallDef));
            var newLine = new Line2D(new Point2D(0, 0), new Point2D(5, 0));

            // The wall is rebuilt on the shorter replacement line (0,0)-(5,0) with mark prefix
            // "[B-0]-[1]" and index 2, and the returned line is that replacement.
            var (wall, mark, identity, line, kind) = Extentions.GetWall("[B-0]-[1]", 2, unitWall, newLine, 3, ext, null, unitWall.Item3);

            Assert.Equal(("[B-0]-[1]-Wall[2]", "Brick", "externalEdge", newLine), (mark, identity, kind, line));
            Assert.Equal("Ext", ext.Identity);
            Assert.True(wall.IsGenerate);
            // Of the window and the extra opening, only one opening remains on the shortened wall.
            Assert.Equal(0.8, Assert.Single(wall.Openings).Position.X, 5);

            var beam = Extentions.GetBeamDefinition("B1", new ColumnSection { Width = 0.3f, Height = 0.5f }, Binding.Top, new Position(), new Position { X = 6 }, new Position { Z = 1 });
            // The beam is placed at level -1, and its geometry ends at the given end point, 6
            // along X.
            Assert.Equal((ElementType.Beam, "B1", -1, 6f), (beam.Geometry.Type, beam.Geometry.Mark, beam.Location.Level, beam.Geometry.EndPosition.X));
        }

        [Fact]
        public void UnitsOfABuildingAndRoomsOfUnitsWithoutBody()
        {
            // The three references point to a unit with a wall body, a unit known only by its
            // polygon, and a uuid that is absent from the unit list. The building also holds a
            // roof floor deserialised from JSON.
            Guid body = Guid.NewGuid(), noBody = Guid.NewGuid(), missing = Guid.NewGuid();
            var shifted = new GenericObjectRevit { Origin = new Position { X = 10 }, AxisX = new Position { X = 1 } };
            var refs = new List<UnitRef> { new UnitRef { Uuid = body, Origin = shifted }, new UnitRef { Uuid = noBody, Origin = shifted }, new UnitRef { Uuid = missing } };
            var units = new List<UnitItem>
            {
                new UnitItem { Uuid = body, Definition = new UnitBodyDefRevit { Walls = new List<UnitWallDef2Revit> { Wall(UnitWallDefRevitBase.UnitWall, 4) } } },
                new UnitItem { Uuid = noBody, Polygon = RevitMassingTests.Rectangle(0, 0, 4, 2, 0) },
            };
            var building = new BuildingDefinition { Blocks = new List<BlockDefinition> { new BlockDefinition { Floors = new List<FloorDefinition> { new FloorDefinition { Units = refs }, new FloorDefinition { Units = refs },
                JsonConvert.DeserializeObject<FloorDefinition>("{\"Name\": \"Roof\", \"IsRoof\": true}") } } } };

            var found = Extentions.GetUnitsByBuilding(building, units);
            // Each unit appears once even though two floors refer to it, and the missing uuid is
            // skipped.
            Assert.Equal(new[] { body, noBody }, found.Select(o => o.Uuid));

            var rooms = Extentions.GenerateFloorUnitRooms(new CoordinateSystem(), null, refs, Extentions.GetUnitsWithWalls(found, 0.001));

            // Only the unit without a wall body gets a room point. That point lies inside its 4 by
            // 2 polygon after placement, which shifts it 10 along X.
            var (unit, inside) = Assert.Single(rooms);
            Assert.Equal(noBody, unit.Uuid);
            Assert.InRange(inside.X, 10, 14);
            Assert.InRange(inside.Y, 0, 2);
        }
    }
}
