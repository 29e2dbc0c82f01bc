/*
 * Turns one floor's contour polygons and its placed units into four lists of wall tuples for
 * export, all in the 2D frame given by invTrans. The floor polygons and their hole polygons become
 * contour lines. When units are present, their wall definitions and outlines are then cut against
 * those lines and against each other. The walls are sorted into exterior, generated interior, unit
 * and body walls, and generated exterior walls sharing an identity are merged into continuous
 * runs. Last, every floor contour segment becomes a perimeter wall, which takes the openings of
 * the exterior walls lying on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Architecture;
using Models.Architecture.Common;
using MathNet.Spatial.Euclidean;
using SpatialUtils;
using MathNet.Spatial.Units;

namespace Models.Externals.Revit
{
    public static partial class Extentions
    {
        /// <summary>
        /// Every tuple is (geometry, name, assembly identity, 2D line, wall type string), and the
        /// type string decides exterior status. The four returned lists are body walls, generated
        /// interior walls, generated exterior runs and perimeter walls. The first three stay empty
        /// when unitPoses is null or empty.
        /// </summary>
        public static (List<(WallGeometry, string, string, Line2D, string)>,
                        List<(WallGeometry, string, string, Line2D, string)>,
                        List<(WallGeometry, string, string, Line2D, string)>,
                        List<(WallGeometry, string, string, Line2D, string)>)
            GenerateFloorWalls(string floorWallPrefix,
                        CoordinateSystem invTrans,
                        List<FloorContourDefinition> floorPols,
                        List<UnitRef> unitPoses,
                        Dictionary<Guid, (UnitItem, List<(UnitWallDef2Revit, List<UnitOpeningDefRevit>, Line2D)>)> unitItemsWithWalls,
                        ArchitectureAssembly extWallAssembly,
                        ArchitectureAssembly intWallAssembly,
                        double wallHeight,
                        double eps,
                        double angleDegreesEps
            )
        {
            // crudeEps is the tolerance for most splitting and matching below. Plain eps is still
            // used for the orientation null test, the 10 * eps perimeter split and
            // CreateConnectedWalls.
            double crudeEps = GetCrudeEps(eps);

            // These lists start empty so the return statement yields empty lists for whatever the
            // unit branch never fills.
            List<(WallGeometry, string, string, Line2D, string)> bodyWallGeoms = new List<(WallGeometry, string, string, Line2D, string)>();
            List<(WallGeometry, string, string, Line2D, string)> explicitLinesGeoms = new List<(WallGeometry, string, string, Line2D, string)>();
            List<(WallGeometry, string, string, Line2D, string)> extWallGeoms = new List<(WallGeometry, string, string, Line2D, string)>();
            List<(WallGeometry, string, string, Line2D, string)> intWallGeomsFinal = new List<(WallGeometry, string, string, Line2D, string)>();
            List<(WallGeometry, string, string, Line2D, string)> unitWallGeoms = new List<(WallGeometry, string, string, Line2D, string)>();
            List<(WallGeometry, string, string, Line2D, string)> intWallGeoms = new List<(WallGeometry, string, string, Line2D, string)>();
            List<Contour> floorContours = floorPols?.Select(floorPol =>
            {
                // For each floor, the hole polygons are listed first and the outer polygon is
                // appended last. Each is transformed by invTrans and then becomes a separate
                // Contour once SelectMany flattens the nested lists.
                List<List<Position>> res = (floorPol.Openings ?? new List<OpeningSlabDefinition>())
                                                    .Where(o => o.Polygon != null).Select(o => TransformListOfPoints(o.Polygon, invTrans, Rounding)).ToList(); // holes

                List<Position> polygonInv = TransformListOfPoints(floorPol.Polygon, invTrans, Rounding);
                res.Add(polygonInv);
                return res;
            })
            .ToList()
            .Select(o => o.Select(polygonInv => new Contour(polygonInv.Select(a => ToPoint2D(a, Rounding)).ToList())))
            .SelectMany(o => o).ToList();

            // Edges of outer polygons and holes alike go into one flat line list. Later steps use
            // it to orient walls, cut unit lines and build perimeter walls.
            List<Line2D> floorContourLinesInvs = floorContours.Select(o => o.LinesNotClockwise).SelectMany(o => o).ToList();

            if (unitPoses != null && unitPoses.Count > 0)
            {
                // Only the first floor polygon supplies the elevation. Its lowest Z is later given
                // to every body wall point.
                float minZ = floorPols[0].Polygon.Min(p => p.Z);
                List<Line2D> circulationContoursInvs = new List<Line2D>();
                List<Line2D> bodyContourInvs = new List<Line2D>();
                List<Line2D> allUnitContoursButCirculation = new List<Line2D>();
               
                //create allUnitContoursButCirculation
                foreach (var unitPos in unitPoses)
                {
                    // Unit placements whose Uuid has no entry in unitItemsWithWalls are skipped
                    // here and in the wall loop below.
                    if (unitItemsWithWalls.TryGetValue(unitPos.Uuid, out var unit))
                    {
                        var (unitItem, unitWalls) = unit;
                        if (!unitItem.IsCirculation())
                        {
                            CoordinateSystem cs = GetCS(unitPos.Origin);
                            // The unit polygon is placed by its origin's coordinate system and
                            // then mapped through invTrans, with rounding after each step. This
                            // puts it in the same frame as the floor contour lines.
                            Contour newUnitContour = new Contour(TransformListOfPoints(TransformListOfPoints(unitItem.Polygon, cs, Rounding),
                                                                                           invTrans, Rounding)
                                                                            .Select(o => ToPoint2D(o, Rounding)).ToList());
                            allUnitContoursButCirculation.AddRange(newUnitContour.LinesNotClockwise);
                        }
                    }
                }

                // SwallowLinesByThemSelves reduces the collected non-circulation outlines as one
                // set. That set later serves as cutters for unit walls and body lines.
                allUnitContoursButCirculation = Utils.SwallowLinesByThemSelves(allUnitContoursButCirculation, eps, angleDegreesEps);

                //create in walls for units
                foreach (var unitPos in unitPoses)
                {
                    if (unitItemsWithWalls.TryGetValue(unitPos.Uuid, out var unit))
                    {
                        var (unitItem, unitWalls) = unit;
                        bool hasBody = unitItem.HasBody();
                        bool isCirculation = unitItem.IsCirculation();
                        CoordinateSystem cs = GetCS(unitPos.Origin);

                        // A unit without a body, or with no wall definitions, adds its outline
                        // lines instead of walls. Circulation outlines go to one list and other
                        // outlines to the body list.
                        if (!hasBody || unitWalls == null || unitWalls.Count == 0)
                        {
                            var newContour = new Contour(TransformListOfPoints(TransformListOfPoints(unitItem.Polygon, cs, Rounding),
                                                                                            invTrans, Rounding)
                                                                            .Select(o => ToPoint2D(o, Rounding)).ToList());

                            if (isCirculation)
                            {
                                circulationContoursInvs.AddRange(newContour.LinesNotClockwise);
                            }
                            else
                            {
                                bodyContourInvs.AddRange(newContour.LinesNotClockwise);
                            }
                        }
                        else
                        {
                            intWallGeoms.AddRange(unitWalls
                                        .Select((o, i) =>
                                        {
                                            // intersect top view of walls with floor lines
                                            var wallLineInv = new Line2D(TransformPoint(TransformPoint(o.Item3.StartPoint, cs, Rounding), invTrans, Rounding),
                                                               TransformPoint(TransformPoint(o.Item3.EndPoint, cs, Rounding), invTrans, Rounding));
                                            // The transformed wall line gets its direction from
                                            // CheckDirectionCW against the floor contour lines.
                                            // The unoriented wallLineInv is still passed to
                                            // GetWall as its last argument.
                                            Line2D wallLineWithNormalOrientationInv = Utils.CheckDirectionCW(wallLineInv, floorContourLinesInvs, crudeEps, angleDegreesEps);
                                            Position faceOrientation = null;
                                            // An orientation is used only when present and not
                                            // null within eps. It is rotated by the unit's
                                            // coordinate system alone, not by invTrans, then
                                            // normalized and rounded.
                                            if (o.Item1.Orientation != null && !o.Item1.Orientation.IsNull(eps))
                                            {
                                                var f = cs.Transform(new MathNet.Spatial.Euclidean.Vector3D(o.Item1.Orientation.X, o.Item1.Orientation.Y, o.Item1.Orientation.Z)).Normalize();
                                                faceOrientation = new Position() { X = (float)Math.Round(f.X, Rounding), Y = (float)Math.Round(f.Y, Rounding), Z = (float)Math.Round(f.Z, Rounding) };
                                            }

                                            if (o.Item1.IsUnitWall())
                                            {
                                                // A unit wall is first cut by the floor contour
                                                // lines and then by the non-parallel unit outline
                                                // lines. Each resulting piece ii of wall i is named
                                                // "{prefix}-[i]".
                                                var res = Utils.SplitAndCutLinesByNotParallel(Utils.SplitAndCutLines(new List<Line2D> { wallLineWithNormalOrientationInv }, floorContourLinesInvs, crudeEps, angleDegreesEps),
                                                                                              allUnitContoursButCirculation, crudeEps, angleDegreesEps)
                                                            .Select((oo, ii) => GetWall($"{floorWallPrefix}-[{i}]", ii, o, oo, wallHeight, extWallAssembly, intWallAssembly, wallLineInv))
                                                            .ToList();
                                                if (faceOrientation != null)
                                                    res.ForEach(oo => oo.Item1.FaceVector = faceOrientation);
                                                return res;
                                            }
                                            else
                                            {
                                                // Other walls stay whole, named by the bare prefix
                                                // with index i.
                                                var res = new List<(WallGeometry, string, string, Line2D, string)>() {GetWall(floorWallPrefix, i, o, wallLineWithNormalOrientationInv, wallHeight, extWallAssembly, intWallAssembly, wallLineInv) };
                                                if (faceOrientation != null)
                                                    res.ForEach(oo => oo.Item1.FaceVector = faceOrientation);
                                                return res;
                                            }
                                        })
                                        .Where(o => o != null && o.Count > 0)
                                        .SelectMany(o => o)
                                        .ToList());
                        }
                    }
                }

                // Duplicate walls are dropped within crudeEps and the angle tolerance before the
                // sorting below.
                intWallGeoms = FilterOutDoubles(intWallGeoms, crudeEps, angleDegreesEps);

                // Exterior status comes only from the type string in Item5. For example, body
                // walls carry "XXX" and perimeter walls carry an empty string.
                extWallGeoms = intWallGeoms.Where(o => UnitWallDefRevitBase.IsExtWall(o.Item5)).ToList();

                // The Contains test has the effect of excluding the exterior walls chosen above.
                // Among the rest, only walls flagged IsGenerate count as generated interior walls.
                intWallGeomsFinal = intWallGeoms.Where(o => !extWallGeoms.Contains(o))
                                                .Where(o => o.Item1.IsGenerate)
                                                .ToList();
                // Non-exterior walls that are not generated are kept only as line cutters for the
                // body outlines.
                unitWallGeoms = intWallGeoms.Where(o => !UnitWallDefRevitBase.IsExtWall(o.Item5) && !o.Item1.IsGenerate).ToList();

                // Perimeter lines are split where exterior walls lie, at 10 * eps. Each perimeter
                // segment can then be matched at the end to the exterior walls lying inside it.
                floorContourLinesInvs = SplitAndCutLines(floorContourLinesInvs, extWallGeoms, eps * 10, angleDegreesEps);

                // Body outline lines are cut first by the split perimeter lines and then by
                // non-parallel unit outlines.
                bodyContourInvs = Utils.SplitAndCutLines(bodyContourInvs, floorContourLinesInvs, crudeEps, angleDegreesEps);
                bodyContourInvs = Utils.SplitAndCutLinesByNotParallel(bodyContourInvs, allUnitContoursButCirculation, crudeEps, angleDegreesEps);

                // The order is: cut by generated interior walls, then by unit wall lines, and
                // finally reduce the result with SwallowLinesByThemSelves.
                bodyContourInvs = Utils.SwallowLinesByThemSelves(
                                                Utils.SplitAndCutLines(SplitAndCutLines(bodyContourInvs, intWallGeomsFinal, crudeEps, angleDegreesEps),
                                                                        unitWallGeoms.Select(o => o.Item4).ToList(), crudeEps, angleDegreesEps),
                                                crudeEps, angleDegreesEps);

                string identity = $"{floorWallPrefix}-Units";
                // Each body line is oriented against the perimeter and contributes its two
                // endpoints at minZ. For example, lines A→B and C→D give the flat list [A, B, C,
                // D].
                List<Position> poly = bodyContourInvs.Select(o =>
                                                        {
                                                            Line2D newLine = Utils.CheckDirectionCW(o, floorContourLinesInvs, crudeEps, angleDegreesEps);
                                                            return new List<Point2D>() { newLine.StartPoint, newLine.EndPoint };
                                                        })
                                                      .SelectMany(o => o)
                                                      .Select(o => ToPosition(o, minZ))
                                                      .ToList();

                // The result is rebuilt into the shared tuple shape, with the interior assembly
                // identity and "XXX" as the type string.
                bodyWallGeoms = GetWallGeometryV2(identity, poly, intWallAssembly, wallHeight, WallBinding.Middle)
                            .Select(o => (o.Item1, o.Item2, intWallAssembly.Identity, o.Item3, "XXX")).ToList();

                // A body wall is dropped if it duplicates any wall in intWallGeoms, exterior walls
                // included.
                bodyWallGeoms = FilterOutDoubles(bodyWallGeoms, intWallGeoms, crudeEps, angleDegreesEps);


                // The generated interior walls go through FilterOutLines with the split perimeter
                // lines, then through MergeLinesByType.
                intWallGeomsFinal = FilterOutLines(intWallGeomsFinal, floorContourLinesInvs, crudeEps, angleDegreesEps);

                intWallGeomsFinal = MergeLinesByType(intWallGeomsFinal, crudeEps, angleDegreesEps);

                // Non-generated exterior walls go into resa unchanged. They are removed again when
                // explicitLinesGeoms is filtered by IsGenerate.
                var resa = extWallGeoms.Where(o => !o.Item1.IsGenerate).ToList();

                var generateExtWallsPerWall = extWallGeoms.Where(o => o.Item1.IsGenerate)
                                                            .GroupBy(o => o.Item3 /*extWallIdentity, 
                                                            and not Item4 (line) because extWallIdentity ends with a number, 
                                                            and the new corners would be seen as new group*/)
                                                            .ToList();

                // A group holding a single generated exterior wall has nothing to merge and is
                // kept as is. Groups of two or more go to CreateConnectedWalls.
                var resa2 = generateExtWallsPerWall.Where(o => o.Count() < 2)
                                                        .SelectMany(o => o)
                                                        .ToList();

                if (resa2.Count > 0)
                    resa.AddRange(resa2);


                foreach (var extWallsSameAssembly in generateExtWallsPerWall.Where(o => o.Count() > 1))
                {
                    // Each returned loop pairs its member walls (Item1) with one combined line
                    // (Item2). A loop with fewer than two walls is passed through unchanged.
                    var cons = CreateConnectedWalls(extWallsSameAssembly.ToList(), eps, angleDegreesEps);
                    foreach (var loop in cons)
                    {
                        if (loop.Item1.Count < 2)
                        {
                            resa.AddRange(loop.Item1);
                            continue;
                        }

                        // The openings of all member walls are gathered. Each opening X is
                        // recomputed from its place on the original wall line to the combined
                        // line, so openings stay where they were in space.
                        var finalOpenings = loop.Item1.Select(o => o.Item1.Openings.Select(op =>
                                                                        {
                                                                            var opening = op.DeepCopy();
                                                                            opening.Position.X = UpdateOpeningPositions(op.Position.X, o.Item4, loop.Item2);
                                                                            return opening;
                                                                        }).ToList())
                                                     .SelectMany(o => o)
                                                     .ToList();

                        // The first wall of the loop is the template for name, identity and type.
                        // Its DeepCopy result receives the gathered openings, the new path, the
                        // face vector and the merged holes.
                        var finalWall = (loop.Item1[0].Item1.DeepCopy(), loop.Item1[0].Item2, loop.Item1[0].Item3, loop.Item2, loop.Item1[0].Item5);

                        finalWall.Item1.Openings = finalOpenings;

                        // Only X and Y are set on the path points.
                        Position start = new Position() { X = (float)loop.Item2.StartPoint.X, Y = (float)loop.Item2.StartPoint.Y };
                        Position end = new Position() { X = (float)loop.Item2.EndPoint.X, Y = (float)loop.Item2.EndPoint.Y };
                        finalWall.Item1.Path = new Segment() { Start = start, End = end };

                        float deltaX = end.X - start.X;
                        float deltaY = end.Y - start.Y;
                        // The face vector is (-dy, dx), the line direction turned a quarter turn
                        // counterclockwise, without normalization. For example, a path from (0,0)
                        // to (4,0) gives (0,4).
                        finalWall.Item1.FaceVector = new Position() { X = (float)Math.Round(-deltaY, 5), Y = (float)Math.Round(deltaX, 5) };

                        finalWall.Item1.Holes = loop.Item1.Select(o => o.Item1.Holes).SelectMany(o => o).ToList();
                        resa.Add(finalWall);
                    }

                }
                // Only generated exterior walls, merged or single, reach the third returned list.
                explicitLinesGeoms = resa.Where(o => o.Item1.IsGenerate).ToList();
            }

            Angle angleEps = Angle.FromDegrees(angleDegreesEps);
            // Each perimeter line is reversed and paired with the exterior walls parallel to it
            // within angleEps and lying inside it within crudeEps. Without units, extWallGeoms is
            // empty and no pairs form.
            List<(WallGeometry, string, string, Line2D, string)> intWallsGeom = floorContourLinesInvs.Select(o => (o.Reverse(), extWallGeoms.Where(oo => oo.Item4.IsParallelTo(o, angleEps) && Utils.IsLineInLine(oo.Item4, o, crudeEps))
                                                                                       .ToList()))
                                                                      .Select((o, i) =>
                                                                      {
                                                                          var startPoint = o.Item1.StartPoint;
                                                                          var endPoint = o.Item1.EndPoint;
                                                                          Position start = new Position() { X = (float)startPoint.X, Y = (float)startPoint.Y };
                                                                          Position end = new Position() { X = (float)endPoint.X, Y = (float)endPoint.Y };

                                                                          float DeltaX = end.X - start.X;
                                                                          float DeltaY = end.Y - start.Y;

                                                                          // GenerateWall builds the perimeter wall from the
                                                                          // exterior assembly, with middle binding, from the
                                                                          // reversed line's endpoints and deltas.
                                                                          var gen = GenerateWall(extWallAssembly, wallHeight, WallBinding.Middle,
                                                                                                 start, end, DeltaX, DeltaY);
                                                                          string newWallIdentity = gen.Assembly.Identity;
                                                                          // When exterior walls lie on this segment, their
                                                                          // openings are moved onto the reversed line by the
                                                                          // same X remapping used for merged runs.
                                                                          if (o.Item2 != null && o.Item2.Count > 0)
                                                                          {
                                                                              // ext wall is extended to the existing wall so we take the openings
                                                                              gen.Openings = o.Item2.Select(uw =>
                                                                              {
                                                                                  return uw.Item1.Openings.Select(op =>
                                                                                  {
                                                                                      var opening = op.DeepCopy();
                                                                                      opening.Position.X = UpdateOpeningPositions(op.Position.X, uw.Item4, o.Item1);
                                                                                      return opening;
                                                                                  }).ToList();
                                                                              })
                                                                                              .SelectMany(uw => uw)
                                                                                              .ToList();
                                                                              // The identity comes from the first matching
                                                                              // exterior wall; without a match, the generated
                                                                              // assembly's identity stays.
                                                                              newWallIdentity = o.Item2[0].Item3;
                                                                          }
                                                                          // The index i runs over all perimeter segments. The
                                                                          // wall type string is empty.
                                                                          return (gen, $"{floorWallPrefix}-ExtWall[{i}]", newWallIdentity, o.Item1, string.Empty);
                                                                      })
                                                                      .ToList();

            // The tuple order is body walls, generated interior walls, generated exterior runs and
            // perimeter walls.
            return (bodyWallGeoms,
                    intWallGeomsFinal,
                    explicitLinesGeoms,
                    intWallsGeom);
        }
    }
}
