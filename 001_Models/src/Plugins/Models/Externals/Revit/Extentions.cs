/*
 * Static helpers that turn Revit-oriented unit and wall data into architecture geometry: default
 * roof, slab and wall assemblies, beam definitions, wall geometries with openings, and points for
 * generated rooms. GetUnitsByBuilding picks the units a building references. GetUnitsWithWalls
 * keys them by Uuid and attaches their exterior and unit walls through GetExtAndUnitWalls and
 * GetWallLine2D. GetWall turns one such wall tuple into a WallGeometry via GenerateWall, and
 * UpdateOpeningPositions rescales openings when the wall line moved. GenerateFloorUnitRooms reads
 * the same dictionary to place room points, and ChainUniqueId and GetBaseUniqueId build and strip
 * "-[key]" id suffixes.
 */
using Models.Architecture;
using Models.Architecture.Common;
using Models.Externals.Revit;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using MathNet.Spatial.Euclidean;
using SpatialUtils;

namespace Models.Externals.Revit
{
    public static partial class Extentions
    {
        /// <summary>
        /// Returns the larger of the scaled eps and the MagicCrudeEps floor, so a tiny eps never
        /// drops below that floor.
        /// </summary>
        public static double GetCrudeEps(double eps) => eps * MagicMultiply > MagicCrudeEps ? eps * MagicMultiply : MagicCrudeEps;
        /// <summary>
        /// Same rule as above, but the caller supplies the floor instead of MagicCrudeEps.
        /// </summary>
        public static double GetCrudeEps(double eps, double crudeEps) => eps * MagicMultiply > crudeEps ? eps * MagicMultiply : crudeEps;

        /// <summary>
        /// Undoes one ChainUniqueId step by cutting at the last "-[" marker, so "A-[1]-[2]" gives
        /// "A-[1]".
        /// </summary>
        public static string GetBaseUniqueId(string uniqueId)
        {
            int s = uniqueId.LastIndexOf("-[");
            // With no "-[" marker the result is an empty string, not the input, so "[x]" yields
            // "". A null uniqueId throws here.
            return s == -1 ? string.Empty : uniqueId.Substring(0, s);
        }
        /// <summary>
        /// An empty or null base gives "[key]" with no leading dash, so "A" becomes "A-[x]" and ""
        /// becomes "[x]".
        /// </summary>
        public static string ChainUniqueId(this string uniqueId, string addKey) => string.IsNullOrEmpty(uniqueId) ? $"[{addKey}]" : $"{uniqueId}-[{addKey}]";
        /// <summary>
        /// Two-key form, equal to chaining addKey1 and then addKey2: "A" with keys x and y gives
        /// "A-[x]-[y]".
        /// </summary>
        public static string ChainUniqueId(this string uniqueId, string addKey1, string addKey2) => string.IsNullOrEmpty(uniqueId) ? $"[{addKey1}]-[{addKey2}]" : $"{uniqueId}-[{addKey1}]-[{addKey2}]";

        /// <summary>
        /// Builds a roof slab bound at its bottom with two layers, a membrane one tenth as thick as
        /// the insulation. For thickness 200 the cover is 20 and the insulation 200, 220 in all.
        /// </summary>
        public static SlabGeometry GetRoofGeometry(string identity, float thickness)
        {
            var geometry = new SlabGeometry
            {
                Binding = Binding.Bottom,
                Type = SlabTypeEnum.Roof,
                Openings = new List<OpeningSlabDefinition>{},
                Assembly = new ArchitectureAssembly
                {
                    Identity = identity,
                    DisplayName = "Regular Roof",
                    BaseLayerIndex = 0,
                    Layers = new List<ArchitectureAssembly.AssemblyLayer>
                    {
                        new ArchitectureAssembly.AssemblyLayer
                        {
                            MaterialIdentity = "Cover",
                            DisplayName = "Cover",
                            Thickness = thickness / 10f,
                            Function =  ArchitectureAssembly.LayerFunction.Membrane
                        },
                        new ArchitectureAssembly.AssemblyLayer
                        {
                            MaterialIdentity = "Insulation",
                            DisplayName = "Insulation",
                            Thickness = thickness,
                            Function =  ArchitectureAssembly.LayerFunction.Insulation
                        }
                    }
                }
            };
            // The fallback name is derived after construction because CombineElementName reads the
            // finished assembly, including its layers.
            if (string.IsNullOrEmpty(identity))
            {
                geometry.Assembly.Identity = ModelHelper.CombineElementName(geometry.Assembly);
            }

            return geometry;
        }

        /// <summary>
        /// Builds a floor slab bound at its top with one structural layer of the given thickness
        /// and no openings.
        /// </summary>
        public static SlabGeometry GetSlabGeometry(string identity, float thickness)
        {
            var geometry = new SlabGeometry
            {
                Binding = Binding.Top,
                Type = SlabTypeEnum.Floor,
                Openings = new List<OpeningSlabDefinition>{},
                Assembly = new ArchitectureAssembly
                {
                    Identity = identity,
                    DisplayName = "Regular Slab",
                    BaseLayerIndex = 0,
                    Layers = new List<ArchitectureAssembly.AssemblyLayer>()
                    {
                        new ArchitectureAssembly.AssemblyLayer
                        {
                            MaterialIdentity = "Slab",
                            DisplayName = "Slab",
                            Thickness = thickness,
                            Function =  ArchitectureAssembly.LayerFunction.Structure
                        }
                    }
                }
            };

            // Same fallback naming as the roof: an empty identity is replaced by a name derived
            // from the built assembly.
            if (string.IsNullOrEmpty(identity))
            {
                geometry.Assembly.Identity = ModelHelper.CombineElementName(geometry.Assembly);
            }

            return geometry;
        }

        /// <summary>
        /// Builds a single-layer structural wall assembly, named from its own contents when no
        /// identity is given.
        /// </summary>
        public static ArchitectureAssembly GetWallAssembly(string identity, float thickness)
        {
            var ass = new ArchitectureAssembly
            {
                Identity = identity,
                DisplayName = "Regular Wall",
                BaseLayerIndex = 0,
                Layers = new List<ArchitectureAssembly.AssemblyLayer>
                {
                    new ArchitectureAssembly.AssemblyLayer
                    {
                        MaterialIdentity = "Wall",
                        DisplayName = "Wall",
                        Thickness = thickness,
                        Function =  ArchitectureAssembly.LayerFunction.Structure
                    }
                }
            };
            if (string.IsNullOrEmpty(identity))
            {
                ass.Identity = ModelHelper.CombineElementName(ass);
            }

            return ass;
        }

        /// <summary>
        /// The Id is the hash of a fresh Guid, so it changes on every call. Block and Level are
        /// both set to -1, and CapitalHeight is 0.
        /// </summary>
        public static ElementDefinition GetBeamDefinition(string mark, ColumnSection section, Binding binding, Position StartPosition, Position EndPosition, Position YDirection) 
        {
            return new ElementDefinition
            {
                Id = Guid.NewGuid().GetHashCode(),
                Location = new DefinitionLocation {Block = -1, Level = -1},
                Geometry = new ElementGeometry 
                {
                    StartPosition = StartPosition,
                    EndPosition = EndPosition,
                    YDirection = YDirection,
                    Section = section,
                    Binding = binding,
                    CapitalHeight = 0,
                    Type = ElementType.Beam,
                    Mark = mark

                }
            };
        }

        /// <summary>
        /// Geometry is built from the line argument, not from the wall tuple's own line. The tuple
        /// returned holds the wall, a "{prefix}-Wall[{index}]" name, the assembly identity, the
        /// line and the wall's Type.
        /// </summary>
        public static (WallGeometry, string, string, Line2D, string) GetWall(string floorWallPrefix, int index, (UnitWallDef2Revit, List<UnitOpeningDefRevit>, Line2D) wallDef, Line2D line, 
                                                                                    double wallHeight, ArchitectureAssembly extWallAssembly, ArchitectureAssembly intWallAssembly,
                                                                                    Line2D? oldWallLine = default)
        {
            var fromPos = new Position { X = (float)line.StartPoint.X, Y = (float)line.StartPoint.Y, Z = 0 };
            var toPos = new Position { X = (float)line.EndPoint.X, Y = (float)line.EndPoint.Y, Z = 0 };
            var dx = toPos.X - fromPos.X;
            var dy = toPos.Y - fromPos.Y;
            // The chosen assembly is deep-copied so the identity override below changes only this
            // wall, not the shared exterior or interior assembly.
            var wall = wallDef.Item1.IsExtWall() ? GenerateWall(extWallAssembly.DeepCopy(), wallHeight,
                                                                    WallBinding.Middle, fromPos, toPos, dx, dy): 
                                                   GenerateWall(intWallAssembly.DeepCopy(), wallHeight,
                                                                    WallBinding.Middle, fromPos, toPos, dx, dy);
            // A non-empty AssetIdentity on the wall definition wins over the copied assembly's
            // identity.
            if (!string.IsNullOrEmpty(wallDef.Item1.AssetIdentity))
            {
                wall.Assembly.Identity = wallDef.Item1.AssetIdentity;
            } 

            // Walls marked for generation in a group are flagged not to be generated here.
            wall.IsGenerate = !wallDef.Item1.IsGenerateInGroup();
            // Only windows and doors become openings, each with a random Id. X is the relative
            // centre along the wall, remapped onto the new line when oldWallLine is given, and Y
            // is the opening's Offset.
            wall.Openings = wallDef.Item2
                                      .Where(oo => oo.IsWindow() || oo.IsDoor())
                                      .Select(oo => new OpeningDefinition
                                      {
                                          Id = Rand.Next(),
                                          Name = oo.AssetIdentity,
                                          Position = new RelativePosition
                                          {
                                              X = oldWallLine.HasValue ? UpdateOpeningPositions(oo.CentRelatPos, oldWallLine.Value, line) : oo.CentRelatPos,
                                              Y = oo.Offset
                                          },
                                          Size = new OpeningSize { Width = oo.Width, Height = oo.Height },
                                          OpeningType = oo.IsWindow() ? OpeningType.Window : OpeningType.Door
                                      })
                                      .ToList();
            return (wall, string.Format("{0}-Wall[{1}]", floorWallPrefix, index), wall.Assembly.Identity, line, wallDef.Item1.Type);
        }


        /// <summary>
        /// Reads the polygon as separate point pairs (0,1), (2,3) and so on, one wall per pair, and
        /// ignores a trailing odd point. Four points give two walls named Wall[1] and Wall[3],
        /// because the name uses the odd index i.
        /// </summary>
        public static List<(WallGeometry, string, Line2D)> GetWallGeometryV2(string prefix, List<Position> polygon, 
                                                ArchitectureAssembly assembly, double wallHeight, WallBinding wallBinding)
        {
            var res = new List<(WallGeometry, string, Line2D)>();
            for (int i = 1; i < polygon.Count; i += 2)
            {
                var p1 = i - 1;
                var dx = polygon[i].X - polygon[p1].X;
                var dy = polygon[i].Y - polygon[p1].Y;
                // Every wall built here receives the same assembly instance; it is not copied.
                res.Add((GenerateWall(assembly, wallHeight, wallBinding,polygon[p1], polygon[i], dx, dy),
                        string.Format("{0}-Wall[{1}]", prefix, i),
                        new Line2D(new MathNet.Spatial.Euclidean.Point2D(polygon[p1].X, polygon[p1].Y), new MathNet.Spatial.Euclidean.Point2D(polygon[i].X, polygon[i].Y))));
            }
            return res;
        }

        public static WallGeometry GenerateWall(ArchitectureAssembly assembly, double wallHeight, 
                                    WallBinding wallBinding, Position start, Position end, float dx, float dy)
        {
            // A zero-length segment makes wallLen 0, and the face vector components then come out
            // as NaN.
            var wallLen = Math.Sqrt(dx * dx + dy * dy);
            // FaceVector is the unit direction turned 90 degrees counterclockwise and rounded to 5
            // decimals: dx=3, dy=0 gives (0, 1).
            return new WallGeometry
            {
                Path = new Segment
                {
                    Start = start,
                    End = end
                },
                StartHeight = wallHeight,
                EndHeight = wallHeight,
                FaceVector = new Position { X = (float)Math.Round(-dy / wallLen, 5), Y = (float)Math.Round(dx / wallLen, 5), Z = 0 },
                Assembly = assembly,
                Holes = new List<PolygonDefinition>(),
                Openings = new List<OpeningDefinition>(),
                Binding = wallBinding,
                BaseOffset = 0,
                UserHeight = wallHeight 
            };
        }

        /// <summary>
        /// Finds the absolute opening centre on the old line, then expresses its distance from the
        /// new line's start as a fraction of the new length. For old (0,0)-(10,0) at 0.5 the centre
        /// is (5,0); for new (2,0)-(12,0) the distance is 3, so the result is 0.3.
        /// </summary>
        public static double UpdateOpeningPositions(double centRelatPos, Line2D oldLine, Line2D newLine)
        {
            var newCentPoint = oldLine.StartPoint;
            var dir = oldLine.Direction;
            var oldCentVec = dir.ScaleBy(centRelatPos * oldLine.Length);
            newCentPoint = newCentPoint.Move(oldCentVec);
            // This uses the straight distance, not a signed projection, so a centre lying before
            // the new start still gives a positive fraction.
            var vec = newCentPoint - newLine.StartPoint;
            centRelatPos = vec.Length / newLine.Length;
            return centRelatPos;
        }

        /// <summary>
        /// A null unit or Definition yields an empty list.
        /// </summary>
        public static List<(UnitWallDef2Revit, List<UnitOpeningDefRevit>, Line2D)> GetExtAndUnitWalls(UnitItem unit, double eps)
        {
            if (unit == null || unit.Definition == null) return new List<(UnitWallDef2Revit, List<UnitOpeningDefRevit>, Line2D)> { };
            // A null wall list is replaced on the unit itself, so the input is changed.
            if (unit.Definition.Walls == null) unit.Definition.Walls = new List<UnitWallDef2Revit>();
            // Keeps exterior and unit walls only and pairs each with its window and door openings
            // (empty when Openings is null) and its 2D line.
            return unit.Definition.Walls.Where(o => o.IsExtWall() || o.IsUnitWall())
                                        .Select(o => (o,
                                                             o.Openings?.Where(oo => oo.IsWindow() || oo.IsDoor())
                                                                        .ToList()
                                                        ?? new List<UnitOpeningDefRevit>()))
                                        .Select(pp => (pp.Item1, pp.Item2, GetWallLine2D(pp.Item1))).ToList();
        }

        /// <summary>
        /// Takes X and Y from the first two Geom points, so Geom needs at least two points with two
        /// coordinates each.
        /// </summary>
        public static Line2D GetWallLine2D(UnitWallDefRevit unitWall) => new Line2D(new MathNet.Spatial.Euclidean.Point2D(unitWall.Geom[0][0], unitWall.Geom[0][1]),
                                                                                    new MathNet.Spatial.Euclidean.Point2D(unitWall.Geom[1][0], unitWall.Geom[1][1]));
        
        /// <summary>
        /// Same construction for the other wall definition type.
        /// </summary>
        public static Line2D GetWallLine2D(UnitWallDef2Revit unitWall) => new Line2D(new MathNet.Spatial.Euclidean.Point2D(unitWall.Geom[0][0], unitWall.Geom[0][1]),
                                                                                    new MathNet.Spatial.Euclidean.Point2D(unitWall.Geom[1][0], unitWall.Geom[1][1]));

        /// <summary>
        /// Collects the distinct unit Uuids across all blocks and floors, in first-seen order, then
        /// maps each to the first matching unit and drops Uuids with no match.
        /// </summary>
        public static List<UnitItem> GetUnitsByBuilding(BuildingDefinition building, List<UnitItem> units)
        {
            var floorUnits = building.Blocks.SelectMany(o => o.Floors)
                                            .SelectMany(o => o.Units)
                                            .Select(o => o.Uuid)
                                            .Distinct();
            return floorUnits.Select(o => units.FirstOrDefault(oo => oo.Uuid == o))
                             .Where(o => o != null)
                             .ToList();
        }

        /// <summary>
        /// Collapses duplicate Uuids to their first unit, then pairs each unit with its exterior
        /// and unit walls from GetExtAndUnitWalls.
        /// </summary>
        public static Dictionary<Guid, (UnitItem, List<(UnitWallDef2Revit, List<UnitOpeningDefRevit>, Line2D)>)> GetUnitsWithWalls(List<UnitItem> curUnits, double eps)
            => curUnits.GroupBy(o => o.Uuid)
                        .ToDictionary(o => o.Key, oo => oo.First())
                        .ToDictionary(o => o.Key, oo => (oo.Value, GetExtAndUnitWalls(oo.Value, eps)));

        /// <summary>
        /// Returns one point inside each placed unit's outline, for units that need a generated
        /// room, in floor coordinates after invTrans.
        /// </summary>
        public static List<(UnitItem, MathNet.Spatial.Euclidean.Point2D)> GenerateFloorUnitRooms(
                                        MathNet.Spatial.Euclidean.CoordinateSystem invTrans,
                                        List<FloorContourDefinition> floorPols, List<UnitRef> unitPoses,
                                        Dictionary<Guid, (UnitItem, List<(UnitWallDef2Revit, List<UnitOpeningDefRevit>, Line2D)>)> unitItemsWithWalls)
        {
            var res = new List<(UnitItem, MathNet.Spatial.Euclidean.Point2D)>();

            // A null placement list yields an empty result.
            foreach (var unitPos in unitPoses ?? new List<UnitRef>())
            {
                // Placements whose Uuid is not in the dictionary are skipped.
                if (unitItemsWithWalls.TryGetValue(unitPos.Uuid, out var item))
                {
                    var floorUnit = item.Item1;

                    var generateRoom = !floorUnit.HasBody();
                    var isCirculation = floorUnit.IsCirculation();

                    var unitCs = GetCS(unitPos.Origin);

                    // A room point is produced when the unit has no body or when it has no
                    // exterior or unit walls.
                    if (generateRoom || item.Item2 == null || !item.Item2.Any())
                    {
                        // Order matters: the outline is first placed by the unit's own coordinate
                        // system from its origin, then mapped by invTrans, with rounding at each
                        // step.
                        var pol = floorUnit.Polygon.TransformListOfPoints(unitCs, Rounding)
                                                    .TransformListOfPoints(invTrans, Rounding);
                        // The point comes from the contour's inside-point search, so it lies
                        // within the outline rather than at an average of its vertices.
                        var polPointInside = new Contour(pol.Select(o => o.ToPoint2D(Rounding)).ToList()).GetInsidePoint();

                        res.Add((floorUnit, polPointInside));

                    }
                }
            }
            return res;
        }

    }
}
