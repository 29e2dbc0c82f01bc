/*
 * Checks the stored document models by building them in memory and asserting on the results. The
 * tests cover converting a units preset into its stored form, deep copies whose nested parts are
 * independent, user data held as per-key JSON strings, BSON round trips shaped by serialization
 * attributes, project and folder cleanup, timestamp conversion and the window tree built from a
 * placed object. Each test builds its own inputs; the option tests start from the building that
 * Documents.OldBuilding returns. The round-trip test also registers a serializer in the
 * process-wide BSON registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Rules;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using Platform.Nemesis.DAL.Abstration.Models;
using Platform.Nemesis.DAL.Models;
using Xunit;

namespace Enterprise.Tests.Dal
{
    public class DocumentTests
    {
        /// <summary>
        /// Gives a fresh Guid per call and one room definition per label, keeping both order and
        /// repeats; UnitsPresetBecomesDocument relies on the repeated "Bedroom" to show that
        /// derived rooms are de-duplicated.
        /// </summary>
        private static UnitDefinition Unit(string name, params string[] rooms)
        {
            return new UnitDefinition
            {
                Uuid = Guid.NewGuid(),
                Name = name,
                Body = new UnitBody { Rooms = rooms.Select(r => new UnitRoomDef { Label = r }).ToList() }
            };
        }

        [Fact]
        public void UnitsPresetBecomesDocument()
        {
            // Version, MasterVersionId and Rooms are left unset, so the assertions below check the
            // defaults that GetFromUnitsPreset fills in.
            var preset = new UnitsPreset
            {
                Uuid = Guid.NewGuid(),
                Name = "Preset",
                CompanyId = 7,
                Units = new List<UnitDefinition> { Unit("1B", "Bedroom", "Bath", "Bedroom"), Unit("Studio", "Living") }
            };

            var db = UnitsPresetDB.GetFromUnitsPreset(preset);

            Assert.Equal(preset.GetId(), db.Uuid);
            // With no master version given, the stored document points at itself as its own
            // master.
            Assert.Equal(db.Uuid, db.MasterVersionId);
            Assert.Equal(0, db.Version);
            // Rooms are derived from the units' room labels in first-seen order with repeats
            // dropped: the labels Bedroom, Bath, Bedroom, Living give three types.
            Assert.Equal(new[] { "Bedroom", "Bath", "Living" }, db.Rooms.Select(r => r.Type));
            // Each derived room gets a colour written as '#' followed by six upper-case hex
            // digits.
            Assert.All(db.Rooms, r => Assert.Matches("^#[0-9A-F]{6}$", r.Color));
            Assert.All(db.Units, u => Assert.Empty(u.Tags));
            Assert.Equal(0.45f, db.SolverConfig.LinearGraphThreshold);
            // A freshly converted document has equal creation and updating times.
            Assert.Equal(db.CreationTime, db.UpdatingTime);
            // The expected key shows the folder, the company id and the file name joined by '/'.
            Assert.Equal("presetData/7/presetPreview", UnitsPresetDB.GetFileKey(UnitsPreset.PresetDefaultFolder, 7, UnitsPreset.PreviewFileNameConst));
        }

        [Fact]
        public void UnitsPresetKeepsItsRoomsAndVersions()
        {
            // When the preset already has a version, a master id and rooms, the conversion keeps
            // them instead of deriving new ones.
            var preset = new UnitsPreset
            {
                Uuid = Guid.NewGuid(),
                Version = 3,
                MasterVersionId = "master",
                Units = new List<UnitDefinition> { Unit("1B", "Bedroom") },
                Rooms = new List<BaseMassingConstant> { new BaseMassingConstant { Type = "Kitchen", Color = "#FFFFFF" } }
            };

            var db = UnitsPresetDB.GetFromUnitsPreset(preset);

            Assert.Equal(3, db.Version);
            Assert.Equal("master", db.MasterVersionId);
            // Only the given Kitchen entry remains, so the unit's Bedroom label is not merged into
            // explicit rooms.
            Assert.Equal("Kitchen", Assert.Single(db.Rooms).Type);
        }

        [Fact]
        public void PresetAndUnitCopiesShareNoPart()
        {
            // Each DeepCopy below is changed through a nested object: a solver config, an
            // orientation point and an index list. The original must keep its value, which shows
            // that none of these parts is shared.
            var db = UnitsPresetDB.GetFromUnitsPreset(new UnitsPreset { Uuid = Guid.NewGuid(), Units = new List<UnitDefinition> { Unit("1B", "Bedroom") } });
            db.DeepCopy().SolverConfig.LinearGraphThreshold = 0.9f;
            Assert.Equal(0.45f, db.SolverConfig.LinearGraphThreshold);

            var wall = new UnitWallDef2 { Orientation = new Point3DDB { X = 1 } };
            wall.DeepCopy().Orientation.X = 2;
            Assert.Equal(1.0, wall.Orientation.X);

            var body = new ManifoldUnitBody { WetWallInd = new List<int> { 1 } };
            body.DeepCopy().WetWallInd.Add(2);
            Assert.Single(body.WetWallInd);
        }

        [Fact]
        public void UserDataIsKeptAsJson()
        {
            // Values are stored per key as JSON text in _userData: the int 3 becomes "3" and the
            // string "A" becomes "\"A\"", quotes included.
            var obj = new UserDataObject { UserData = new Dictionary<string, object> { ["floors"] = 3, ["name"] = "A" } };

            Assert.Equal("3", obj._userData["floors"]);
            Assert.Equal("\"A\"", obj._userData["name"]);
            // Reading UserData parses that JSON back, so the integer comes back as a long (3L),
            // not as the int that was stored.
            Assert.Equal(3L, obj.UserData["floors"]);

            // AddUserDataObject overwrites an existing key ("name") and adds a new one ("height"),
            // leaving three keys, and DeepCopy carries all three.
            obj.AddUserDataObject("name", "B");
            obj.AddUserDataObject("height", 2.5);
            Assert.Equal("B", obj.UserData["name"]);
            Assert.Equal(2.5, obj.UserData["height"]);
            Assert.Equal(3, obj.DeepCopy().UserData.Count);

            // Assigning null clears the JSON store as well; a later AddUserDataObject starts a new
            // dictionary rather than failing on null.
            obj.UserData = null;
            Assert.Null(obj._userData);
            Assert.Null(obj.UserData);
            obj.AddUserDataObject("name", "C");
            Assert.Equal("C", obj.UserData["name"]);
        }

        [Fact]
        public void OptionDeepCopyIsIndependent()
        {
            // The assertions below rely on this building's first block having a second floor at Z
            // 3 whose first contour point has X 0, and on its first layout container having
            // exactly one map entry.
            var building = Documents.OldBuilding();
            building.UserData = new Dictionary<string, object> { ["k"] = "v" };
            building.Flip = new FlipObject { X = true };
            var option = new OptionDB
            {
                ID = "option",
                Buildings = new List<Building> { building },
                Sites = new List<Site> { new Site { Uuid = Guid.NewGuid(), Points = new List<Vertex3DDB>() } },
                Graphs = new List<GraphDataDB>()
            };

            // Only the copy is changed: a contour point, a position and a whole map. The original
            // then must still hold the old values.
            var copy = option.DeepCopy();
            var floor = copy.Buildings[0].Blocks[0].Floors[1];
            floor.Contour.Contour[0].X = 99;
            floor.Position.Z = 42;
            copy.Buildings[0].LayoutContainers[0].BlockToFloorToLayoutVarianMap.Clear();

            var original = option.Buildings[0].Blocks[0].Floors[1];
            Assert.Equal(0.0, original.Contour.Contour[0].X);
            Assert.Equal(3.0, original.Position.Z);
            Assert.Single(option.Buildings[0].LayoutContainers[0].BlockToFloorToLayoutVarianMap);
            // Ids are carried over unchanged, so a copy is the same entity and not a new one.
            Assert.Equal(original.Uuid, floor.Uuid);
            Assert.Equal("v", copy.Buildings[0].UserData["k"]);
            Assert.True(copy.Buildings[0].Flip.X);
            Assert.Single(copy.Sites);
            Assert.Equal("record", new UpdatedRecordDB { ID = "record" }.DeepCopy().ID);
        }

        [Fact]
        public void OptionBsonRoundTripUsesAttributes()
        {
            // TryRegisterSerializer returns false instead of throwing when a Guid serializer is
            // already registered, so this line can run in every test process.
            BsonSerializer.TryRegisterSerializer(new GuidSerializer(GuidRepresentation.Standard));
            var building = Documents.OldBuilding();
            building.UserData = new Dictionary<string, object> { ["k"] = "v" };
            var option = new OptionDB { ID = "option", Name = "A", Buildings = new List<Building> { building } };

            // The ID property is written as "_id", and a building's user data goes out only as the
            // JSON-backed "_userData" element, not as "UserData".
            var doc = option.ToBsonDocument();
            Assert.Equal("option", doc["_id"].AsString);
            var bsonBuilding = doc["Buildings"][0].AsBsonDocument;
            Assert.False(bsonBuilding.Contains("UserData"));
            Assert.True(bsonBuilding.Contains("_userData"));

            // An element that no longer maps to any property is added before reading back; the
            // test expects deserialization to skip it and succeed.
            doc.Add("Removed", 1);
            var back = BsonSerializer.Deserialize<OptionDB>(doc);
            Assert.Equal("A", back.Name);
            Assert.Equal("v", back.Buildings[0].UserData["k"]);
            Assert.Equal(building.Blocks[0].Floors[1].Uuid, back.Buildings[0].Blocks[0].Floors[1].Uuid);
            Assert.Equal(3.0, back.Buildings[0].Blocks[0].Floors[1].Position.Z);
        }

        [Fact]
        public void ProjectsAndFoldersAreKept()
        {
            // A new project records the creating user and the company and starts with empty option
            // and site-contour lists.
            var project = ProjectDB.CreateProject("user-1", 42);
            Assert.Equal("user-1", project.LastEditUserId);
            Assert.Equal(42L, project.CompanyId);
            Assert.Empty(project.Options);
            Assert.Empty(project.SiteContour);
            project.AddUserDataObject("color", "red");
            Assert.Equal("red", project.UserData["color"]);
            // GetFixedLastEditUserId still returns the creating user after LastEditUserId is
            // cleared.
            project.LastEditUserId = null;
            Assert.Equal("user-1", project.GetFixedLastEditUserId());

            // The tree mixes live ids (p1, p2) with a stale one ("gone"). Child "empty" holds only
            // the stale id; child "nested" has no projects of its own but a subfolder holding p2.
            var root = new Folder
            {
                Projects = new List<string> { "p1", "p2", "gone" },
                Folders = new List<Folder>
                {
                    new Folder { FolderId = "empty", Projects = new List<string> { "gone" } },
                    new Folder { FolderId = "nested", Folders = new List<Folder> { new Folder { Projects = new List<string> { "p2" } } } }
                }
            };
            // CleanFolders drops ids not in the given list and removes a folder left with nothing.
            // "empty" goes, while "nested" stays because its subfolder still holds p2.
            root.CleanFolders(new List<string> { "p1", "p2" });
            Assert.Equal(new[] { "p1", "p2" }, root.Projects);
            Assert.Equal("nested", Assert.Single(root.Folders).FolderId);

            // DeleteProject removes the id at every depth, down to the grandchild folder.
            root.DeleteProject("p2");
            Assert.Equal(new[] { "p1" }, root.Projects);
            Assert.Empty(root.Folders[0].Folders[0].Projects);
        }

        [Fact]
        public void TimestampsAreSetAndConverted()
        {
            // 2020-01-01 00:00:01 UTC is 1577836801 seconds after the Unix epoch, so the implicit
            // conversion to the view model gives 1577836801000 milliseconds.
            var record = new UpdatedObjectDB { ID = "r", UpdatingTime = new DateTime(2020, 1, 1, 0, 0, 1, DateTimeKind.Utc), LastEditUserId = "u" };
            UpdatedObjectVM vm = record;
            Assert.Equal(1577836801000L, vm.UpdatingTime);
            Assert.Equal("r", vm.ID);
            // ZeroPoint converts to 0, so it is the Unix epoch itself.
            Assert.Equal(0L, TimeUpdateHelper.ZeroPoint.GetUnixEpoch());

            // Both update methods are expected to stamp the current UTC time, so the results must
            // fall between the two UtcNow readings.
            var before = DateTime.UtcNow;
            record.UpdateUpdating();
            var folder = new FolderDB();
            folder.UpdateCreationAndUpdating();
            Assert.InRange(record.UpdatingTime, before, DateTime.UtcNow);
            Assert.InRange(folder.UpdatingTime, before, DateTime.UtcNow);
        }

        [Fact]
        public void WindowTreeCopiesPlacement()
        {
            var source = new BaseNamedObject
            {
                Uuid = Guid.NewGuid(),
                Name = "B",
                Position = new Point3DDB { X = 1, Y = 2 },
                Rotation = Rotation3DDB.GetDefaultWithZRotation(0.5),
                UserData = new Dictionary<string, object> { ["k"] = 1 }
            };
            // All three window levels are made from one source so that the tests can compare which
            // fields each level copies.
            var building = BuildingWindows.GetBuildingWindows(source);
            var block = BlockWindows.GetBlockWindows(source);
            var floor = FloorWindows.GetFloorWindows(source);
            floor.Windows.Add(new Window { Sunlight = 0.5, Width = 1.2, Position = new Point3DDB { Z = 3 } });
            block.Floors.Add(floor);
            building.Blocks.Add(block);

            Assert.Equal(source.Uuid, building.Uuid);
            // The position is copied into a new point rather than shared with the source.
            Assert.NotSame(source.Position, building.Position);
            Assert.Equal(2.0, building.Position.Y);
            // User data passes through JSON, so the int 1 comes back as 1L; block windows made
            // from the same source get empty user data.
            Assert.Equal(1L, building.UserData["k"]);
            Assert.Empty(block.UserData);

            // After the deep copy, changing a window's sunlight must leave the original at 0.5.
            // The floor's rotation (Z 0.5 from GetDefaultWithZRotation) and the window position
            // are carried into the copy.
            var copy = building.DeepCopy();
            copy.Blocks[0].Floors[0].Windows[0].Sunlight = 0.9;
            Assert.Equal(0.5, building.Blocks[0].Floors[0].Windows[0].Sunlight);
            Assert.Equal(0.5, copy.Blocks[0].Floors[0].Rotation.Z);
            Assert.Equal(3.0, copy.Blocks[0].Floors[0].Windows[0].Position.Z);
        }
    }
}
