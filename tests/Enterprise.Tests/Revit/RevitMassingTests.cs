/*
 * Checks how Revit export data is derived from a massing definition. It covers slabs and walls per
 * floor, including unit walls placed through a unit origin, roof levels and roof floors over
 * uncovered areas, and parapet walls whose openings are moved onto the longer wall. It also covers
 * joining collinear walls into paths, merging collinear unit walls with their openings, and the
 * coordinate system of a placed unit. Rectangle and Floor build the contours, and the expected
 * coordinates are traced from their sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using Models.Architecture.Common;
using Models.Externals.Revit;
using Xunit;
using ArchitectureAssembly = Models.Architecture.ArchitectureAssembly;
using Level = Models.MixuseBuilding.Level;

namespace Enterprise.Tests.Revit
{
    public class RevitMassingTests
    {
        /// <summary>
        /// The corners run (x1,y1), (x2,y1), (x2,y2), (x1,y2), which is counter-clockwise when x2
        /// &gt; x1 and y2 &gt; y1, and all lie at height z.
        /// </summary>
        internal static List<Position> Rectangle(float x1, float y1, float x2, float y2, float z)
        {
            return new List<Position>
            {
                new Position { X = x1, Y = y1, Z = z }, new Position { X = x2, Y = y1, Z = z },
                new Position { X = x2, Y = y2, Z = z }, new Position { X = x1, Y = y2, Z = z },
            };
        }

        /// <summary>
        /// Each floor is 3 high with one 'width' by 6 contour at z. units defaults to an empty
        /// list.
        /// </summary>
        internal static FloorDefinition Floor(int id, float z, float width, List<UnitRef> units = null)
        {
            return new FloorDefinition
            {
                Id = id, Name = "F" + id, Height = 3, Units = units ?? new List<UnitRef>(),
                Contours = new List<FloorContourDefinition> { new FloorContourDefinition { Polygon = Rectangle(0, 0, width, 6, z) } },
            };
        }

        [Fact]
        public void SlabsAndWallsFromMassing()
        {
            var unitId = Guid.NewGuid();
            var origin = new GenericObjectRevit { Origin = new Position(), AxisX = new Position { X = 1 } };
            // The unit is 10 by 6 with a single internal wall along x = 5, splitting it in two.
            var unit = new UnitItem
            {
                Uuid = unitId, Type = "Apartment", Polygon = Rectangle(0, 0, 10, 6, 0),
                Definition = new UnitBodyDefRevit
                {
                    Walls = new List<UnitWallDef2Revit>
                    {
                        new UnitWallDef2Revit { Type = UnitWallDefRevitBase.UnitWall, Geom = new List<List<float>> { new List<float> { 5, 0 }, new List<float> { 5, 6 } } },
                    },
                },
            };
            var building = new BuildingDefinition
            {
                Levels = new List<Level> { new Level { Id = 0, Elevation = 0 }, new Level { Id = 1, Elevation = 3 } },
                Blocks = new List<BlockDefinition>
                {
                    new BlockDefinition
                    {
                        Id = 0,
                        Floors = new List<FloorDefinition>
                        {
                            Floor(0, 0, 10, new List<UnitRef> { new UnitRef { Uuid = unitId, Origin = origin } }),
                            Floor(1, 3, 10, new List<UnitRef> { new UnitRef { Uuid = unitId, Origin = origin } }),
                        },
                    },
                },
                Slabs = new List<SlabDefinitionV2>(),
                Walls = new List<WallDefinitionV2>(),
            };
            var massing = new MassingDefinition { Buildings = new List<BuildingDefinition> { building }, Units = new List<UnitItem> { unit } };

            // One slab and four external walls are generated per floor. The unit wall is added
            // through the unit's origin, which here is the identity placement (origin at zero, X
            // axis along +X).
            Extentions.GenerateSlabsAndWalls(massing, 0.001, 0.05);

            var slab = building.Slabs.Single(o => o.Location.Level == 1);
            Assert.Equal(2, building.Slabs.Count);
            // On level 1 the slab takes id 1000000 and the five walls take 1000001 to 1000005, so
            // the ids run in sequence from the slab.
            Assert.Equal(1000000, slab.Id);
            Assert.Equal("Regular Slab_Slab-0.8", slab.Geometry.Assembly.Identity);
            // The slab polygon is raised to the level's elevation of 3.
            Assert.Equal(3f, slab.Geometry.Polygon[0].Z);

            var walls = building.Walls.Where(o => o.Location.Level == 1).ToList();
            Assert.Equal(Enumerable.Range(1000001, 5), walls.Select(o => o.Id));
            // The four external walls are the sides of the 10 by 6 floor contour.
            Assert.Equal(4, walls.Count(o => o.Function == "ExternalWall" && o.AssetIdentity == "Regular Wall_Wall-1"));
            var unitWall = walls.Single(o => o.Function == "ExternalUnitWall");
            Assert.Equal("[B-0]-[1]-[0]-Wall[0]", unitWall.ModelMark);
            // Under the identity placement the unit wall keeps its local endpoints (5,0) to (5,6).
            // It sits at the level elevation 3 and takes the floor height 3.
            Assert.Equal(new[] { 5f, 0f, 5f, 6f }, unitWall.Geom.SelectMany(o => o));
            Assert.Equal(3f, unitWall.Elevation);
            Assert.Equal(3.0, unitWall.UserHeight);
            // The wall runs along +Y and its orientation points along -X, across the wall.
            Assert.Equal(-1f, unitWall.Orientation.X);

            // floors of one layout: the upper floor takes copies, placed on its own level
            var layoutId = Guid.NewGuid();
            building.Blocks[0].Floors.ForEach(o => o.LayoutId = layoutId);
            building.Slabs.Clear();
            building.Walls.Clear();
            // Slabs and walls are cleared first because generation appends to these lists.
            Extentions.GenerateSlabsAndWalls(massing, 0.001, 0.05);
            Assert.Equal(1000000, building.Slabs.Single(o => o.Location.Level == 1).Id);
            Assert.Equal(new[] { 3f, 3f, 3f, 3f, 3f }, building.Walls.Where(o => o.Location.Level == 1).Select(o => o.Elevation));
        }

        [Fact]
        public void RoofsOverTheUncoveredPartAndOnTop()
        {
            var block = new BlockDefinition { Id = 0, Floors = new List<FloorDefinition> { Floor(0, 0, 10), Floor(1, 3, 5) } };
            var building = new BuildingDefinition
            {
                Levels = new List<Level> { new Level { Id = 0, Elevation = 0 }, new Level { Id = 1, Elevation = 3 } },
                Blocks = new List<BlockDefinition> { block },
            };
            var massing = new MassingDefinition { Buildings = new List<BuildingDefinition> { building } };

            // The roof level sits on the top floor: 3 + 3 = 6. It gets Id -1 and its name includes
            // the elevation.
            Extentions.GenerateFloorLevels(massing, 0.001);
            // Roof floors are inserted after their source floors and all floor ids are renumbered
            // 0 to 3.
            Extentions.GenerateRoofSlabs(massing, 0.01f, 0.001, 0.1f);

            var roofLevel = building.Levels.Last();
            Assert.Equal(("Roof level 6", 6.0, -1), (roofLevel.Identity, roofLevel.Elevation, roofLevel.Id));
            var twin = new BuildingDefinition
            {
                Levels = new List<Level>(),
                Blocks = new List<BlockDefinition> { new BlockDefinition { Floors = new List<FloorDefinition> { Floor(0, 0, 5) } }, new BlockDefinition { Id = 1, Floors = new List<FloorDefinition> { Floor(1, 0, 8) } } },
            };
            Extentions.GenerateFloorLevels(new MassingDefinition { Buildings = new List<BuildingDefinition> { twin } }, 0.001);
            Assert.Equal(3.0, Assert.Single(twin.Levels).Elevation); // blocks topped at one elevation share one roof level

            Assert.Equal(new[] { 0, 1, 2, 3 }, block.Floors.Select(o => o.Id));
            var lowRoof = block.Floors[2];
            Assert.True(lowRoof.IsRoof);
            Assert.Equal("Roof F0", lowRoof.Name);
            Assert.Empty(lowRoof.Contours);
            var lowRoofPolygon = Assert.Single(lowRoof.Roofs).Polygon;
            // The low roof covers the part of F0 that F1 leaves open, x 5 to 10, at F1's level 3.
            // It holds only roof polygons and no contours.
            Assert.Equal((5f, 10f, 3f), (lowRoofPolygon.Min(o => o.X), lowRoofPolygon.Max(o => o.X), lowRoofPolygon.Max(o => o.Z)));

            var topRoof = block.Floors[3];
            Assert.Equal("Roof F1", topRoof.Name);
            // The top roof covers F1's width up to x 5 at elevation 3 + 3 = 6.
            Assert.Equal((5f, 6f), (topRoof.Roofs[0].Polygon.Max(o => o.X), topRoof.GetElevation()));

            // A second call adds no floors, so roofs already generated are not duplicated.
            Extentions.GenerateRoofSlabs(massing, 0.01f, 0.001, 0.1f);
            Assert.Equal(4, block.Floors.Count);

            var source = new OpeningDefinition { Position = new RelativePosition { X = 0.5 } };
            // The external wall runs from x 0 to 5 along y = 0, with an opening at its middle
            // (2.5).
            var extWall = (new WallGeometry { Openings = new List<OpeningDefinition> { source } }, "e", "ext", new Line2D(new Point2D(0, 0), new Point2D(5, 0)), UnitWallDefRevitBase.ExtWall);
            // The parapet follows the 10-wide contour edge along y = 0. The opening at absolute x
            // 2.5 therefore becomes 0.25 of its length, or 0.75 if the parapet runs the other way,
            // hence the Min. The source opening keeps 0.5, so the parapet gets its own copy.
            var parapets = Extentions.GenerateRoofWalls("P", null, Floor(0, 0, 10).Contours, new List<(WallGeometry, string, string, Line2D, string)> { extWall }, new ArchitectureAssembly(), WallBinding.Middle, 1, 0.001, 0.1);
            var moved = parapets.SelectMany(o => o.Item1.Openings ?? new List<OpeningDefinition>()).Single();
            Assert.Equal((0.5, 0.25), (source.Position.X, Math.Round(Math.Min(moved.Position.X, 1 - moved.Position.X), 6)));
        }

        [Fact]
        public void ConnectedWallsJoinCollinearNeighbours()
        {
            var walls = new List<(WallGeometry, string, string, Line2D, string)>
            {
                (new WallGeometry(), "a", "ext", new Line2D(new Point2D(0, 0), new Point2D(2, 0)), ""),
                (new WallGeometry(), "b", "ext", new Line2D(new Point2D(2, 0), new Point2D(5, 0)), ""),
                (new WallGeometry(), "c", "ext", new Line2D(new Point2D(5, 0), new Point2D(5, 3)), ""),
            };

            // a (0..2) and b (2..5) are collinear and meet at x = 2, so they form one path
            // spanning 0..5. c turns upward at x = 5 and stays on its own.
            var paths = Extentions.CreateConnectedWalls(walls, 0.001, 0.05);

            Assert.Equal(2, paths.Count);
            Assert.Equal(new[] { "a", "b" }, paths[0].Item1.Select(o => o.Item2));
            Assert.Equal(new Line2D(new Point2D(0, 0), new Point2D(5, 0)), paths[0].Item2);
            Assert.Equal("c", Assert.Single(paths[1].Item1).Item2);
        }

        [Fact]
        public void CollinearUnitWallsMergeAndCarryTheirOpenings()
        {
            // Every wall carries one opening at the middle of its own length.
            WallGeometry Geometry(double position) => new WallGeometry { Openings = new List<OpeningDefinition> { new OpeningDefinition { Position = new RelativePosition { X = position } } } };
            var walls = new List<(WallGeometry, string, string, Line2D, string)>
            {
                (Geometry(0.5), "a", "int", new Line2D(new Point2D(0, 0), new Point2D(3, 0)), UnitWallDefRevitBase.UnitWall),
                (Geometry(0.5), "b", "int", new Line2D(new Point2D(3, 0), new Point2D(6, 0)), UnitWallDefRevitBase.UnitWall),
                (Geometry(0.5), "e", "ext", new Line2D(new Point2D(0, 5), new Point2D(6, 5)), UnitWallDefRevitBase.ExtWall),
            };

            var merged = Extentions.MergeLinesByType(walls, 0.001, 0.05);

            Assert.Equal("e", merged[0].id);
            var line = Assert.Single(merged.Skip(1));
            Assert.Equal((0.0, 6.0), (line.line.StartPoint.X, line.line.EndPoint.X));
            // The merged wall is 6 long, so the middles 1.5 and 4.5 are re-expressed as 0.25 and
            // 0.75.
            Assert.Equal(new[] { 0.25, 0.75 }, line.wallDef.Openings.Select(o => Math.Round(o.Position.X, 5)));
            Assert.Equal((6f, 0f), (line.wallDef.Path.End.X, line.wallDef.Path.End.Y));
        }

        [Fact]
        public void CoordinateSystemOfAPlacedUnit()
        {
            var placed = new GenericObjectRevit { Origin = new Position { X = 1, Y = 2 }, AxisX = new Position { Y = 1 } };
            // The origin is (1,2) and the X axis points along +Y, so local (1,0,0) maps to (1,2) +
            // 1·(0,1) = (1,3,0).
            Assert.True(Extentions.GetCS(placed).Transform(new Point3D(1, 0, 0)).Equals(new Point3D(1, 3, 0), 1e-9));

            placed.Flip = new Position { X = 1 };
            // Setting Flip with X = 1 reverses the local X axis, so the same point maps to (1,2) -
            // (0,1) = (1,1,0).
            Assert.True(Extentions.GetCS(placed).Transform(new Point3D(1, 0, 0)).Equals(new Point3D(1, 1, 0), 1e-9));
        }
    }
}
