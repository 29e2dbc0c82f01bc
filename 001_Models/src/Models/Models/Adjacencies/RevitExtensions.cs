/*
 * Builds parapet walls along the edges of floor polygons. Each polygon and its openings are mapped
 * through an inverse coordinate system into 2D lines. Each line is then matched to existing
 * exterior walls that are parallel to it and lie on it, and the matched walls' openings are
 * carried onto the new wall. A companion helper builds a coordinate system from an origin, an X
 * direction and flip flags. Another keeps only those tagged wall lines that a shared utility does
 * not filter out. Two debug writers dump line sets to timestamped JSON files.
 */
using MathNet.Spatial.Euclidean;
using MathNet.Spatial.Units;
using Models.Architecture;
using Models.Architecture.Common;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Converters;
using System.Globalization;
using MathNet.Numerics.LinearAlgebra.Double;
using SpatialUtils;
using CoordinateSystem = MathNet.Spatial.Euclidean.CoordinateSystem;
using UnitVector3D = MathNet.Spatial.Euclidean.UnitVector3D;
using Vector3D = MathNet.Spatial.Euclidean.Vector3D;
using Angle = MathNet.Spatial.Units.Angle;
using Line2D = MathNet.Spatial.Euclidean.Line2D;
using Point2D = MathNet.Spatial.Euclidean.Point2D;
using Point3D = MathNet.Spatial.Euclidean.Point3D;

namespace Models.Externals.Revit
{
    public static partial class Extentions
    {
        /// <summary>
        /// Writes three line lists as coordinates to a JSON file on drive d. The allLines argument
        /// is stored under the filteredLines key, and newAllLines under the allLines key.
        /// </summary>
        private static void DebugContours(
            string fileName,
            List<Line2D> floorContourLinesInvs,
            List<Line2D> allLines,
            List<Line2D> newAllLines)
        {
            // The UTC file time counts 100-nanosecond ticks, which makes repeated calls produce
            // different file names; FileMode.Create would overwrite a file with the same name.
            long epiTime = DateTime.UtcNow.ToFileTimeUtc();

            using (StreamWriter writer = new StreamWriter(new FileStream($@"d:\{fileName}_{epiTime}.json", FileMode.Create)))
            {
                // Properties are camel-cased, enums are written as names, and a fixed culture is
                // set so that number formatting does not depend on the machine.
                string json = JsonConvert.SerializeObject
                (
                    new
                    {
                        filteredLines = allLines.Select(o => ToCoordinates(o)).ToList(),
                        allLines = newAllLines.Select(o => ToCoordinates(o)).ToList(),
                        floorContourLinesInvs = floorContourLinesInvs.Select(o => ToCoordinates(o)).ToList()
                    },
                    Formatting.None,
                    new JsonSerializerSettings
                    {
                        ContractResolver = new CamelCasePropertyNamesContractResolver(),
                        Converters = new List<JsonConverter> { new StringEnumConverter() },
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        Culture = new CultureInfo("en-EN")
                    }
                );

                writer.WriteLine(json);
                writer.Close();
            }
        }

        /// <summary>
        /// Each wall is written as its Item5 tag plus both endpoints of its line, but only start
        /// points are written for the two contour lists; for a closed chain of lines, these start
        /// points are its vertices.
        /// </summary>
        private static void DebugContours(
            List<(WallGeometry, string, string, Line2D, string)> extWallGeoms,
            List<Line2D> floorContourLinesInvs,
            List<Line2D> tmpContour)
        {
            long epiTime = DateTime.UtcNow.ToFileTimeUtc();

            using (StreamWriter writer = new StreamWriter(new FileStream($@"d:\testContourSplitting_{epiTime}.json", FileMode.Create)))
            {
                string json = JsonConvert.SerializeObject
                (
                    new
                    {
                        fcPoints = extWallGeoms.Select(o => (o.Item5, new List<Point2D>() { o.Item4.StartPoint, o.Item4.EndPoint })).ToList(),
                        floorContourLinesInvs = floorContourLinesInvs.Select(o => o.StartPoint).ToList(),
                        tmpContour = tmpContour.Select(o => o.StartPoint).ToList(),

                    },
                    Formatting.None,
                    new JsonSerializerSettings
                    {
                        ContractResolver = new CamelCasePropertyNamesContractResolver(),
                        Converters = new List<JsonConverter> { new StringEnumConverter() },
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    }
                );

                writer.WriteLine(json);
                writer.Close();
            }
        }

        /// <summary>
        /// Returns one parapet wall per floor contour line, each with the name, the wall and the
        /// line it was built on; lines with no matching exterior wall still get a wall.
        /// </summary>
        public static List<(WallGeometry, string, Line2D)> GenerateRoofWalls(
            string floorWallPrefix,
            CoordinateSystem invTrans,
            List<FloorContourDefinition> floorPols,
            List<(WallGeometry, string, string, Line2D, string)> extWallGeoms,
            ArchitectureAssembly extWallAssembly,
            WallBinding extWallBinding,
            double wallHeight,
            double eps,
            double angleDegreesEps)
        {
            // Only this derived tolerance is used below, for the line-containment test; eps itself
            // is not used again in this method.
            double crudeEps = GetCrudeEps(eps);

            var floorContourLines = floorPols
                .Select(floorPol =>
                {
                    // The o == floorPol filter limits the openings to the current polygon; null or
                    // empty Openings lists and openings without a polygon are skipped.
                    List<Contour> openings = floorPols
                        .Where(o => o == floorPol && o.Openings != null && o.Openings.Count > 0)
                        .SelectMany(o => o.Openings)
                        .Where(o => o.Polygon != null)
                        .Select(b => TransformListOfPoints(b.Polygon, invTrans, Rounding))
                        .Select(polygonInv => new Contour(polygonInv.Select(o => ToPoint2D(o)).ToList()))
                        .ToList();

                    var polygon = new SpatialUtils.Polygon
                    (
                        new Contour(TransformListOfPoints(floorPol.Polygon, invTrans, Rounding).Select(o => ToPoint2D(o)).ToList()),
                        openings
                    );

                    return polygon;
                })
                .ToList()
                .Select(o => (o.Contour.Lines, o.Holes.Select(p => p.LinesNotClockwise).ToList()))
                .Select(o =>
                {
                    // The outer contour lines are appended after the hole lines, so for one floor
                    // with a 4-edge outline and one 3-edge hole the flattened result holds 7
                    // lines, hole lines first.
                    o.Item2.Add(o.Item1);
                    return o.Item2;
                })
                .SelectMany(o => o)
                .SelectMany(o => o)
                .ToList();

            var angleEps = Angle.FromDegrees(angleDegreesEps);

            // An exterior wall matches a contour line when it is parallel within angleEps and lies
            // within that line by crudeEps; the single & evaluates both tests even when the first
            // one fails.
            var tmpRoofWalls = floorContourLines
                .Select(o => (o, extWallGeoms.Where(oo =>
                        oo.Item4.IsParallelTo(o, angleEps) &
                        Utils.IsLineInLine(oo.Item4, o, crudeEps)
                    ).ToList()))
                .Select((o, i) =>
                {
                    var p1 = o.Item1.StartPoint;
                    var p2 = o.Item1.EndPoint;

                    // The wall is placed at Z = 0, and the contour coordinates are narrowed from
                    // double to float.
                    var w1 = new Position { X = (float)p1.X, Y = (float)p1.Y, Z = 0 };
                    var w2 = new Position { X = (float)p2.X, Y = (float)p2.Y, Z = 0 };

                    float dx = w2.X - w1.X;
                    float dy = w2.Y - w1.Y;

                    WallGeometry newWallBinding = GenerateWall(extWallAssembly, wallHeight, extWallBinding, w1, w2, dx, dy);

                    //gather openings from source walls
                    if (o.Item2 != null && o.Item2.Count > 0)
                    {
                        // Openings from every matched wall are gathered in order, and each
                        // DeepCopy gets its X moved from the source wall's line onto the contour
                        // line by UpdateOpeningPositions.
                        newWallBinding.Openings = o.Item2
                            .Select(uw =>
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

                        // The assembly is replaced by its DeepCopy before Identity is set, and the
                        // identity comes from the first matched wall's Item3.
                        newWallBinding.Assembly = newWallBinding.Assembly.DeepCopy();
                        newWallBinding.Assembly.Identity = o.Item2[0].Item3;
                    }

                    // The index i counts every contour line, matched or not, so a prefix of F1
                    // with four lines gives F1-Parapet[0] to F1-Parapet[3].
                    var wallBinding = (
                        newWallBinding,
                        $"{floorWallPrefix}-Parapet[{i}]",
                        o.Item1
                    );

                    return wallBinding;
                })
                .ToList();

            return tmpRoofWalls;
        }

        /// <summary>
        /// Builds a rotation about Z that takes the X axis to pos.AxisX, applies optional axis
        /// flips, and then places the result at pos.Origin.
        /// </summary>
        public static CoordinateSystem GetCS(ICSPosition pos)
        {
            CoordinateSystem absoluteCS = new CoordinateSystem(ToPoint3D(pos.Origin), UnitVector3D.XAxis, UnitVector3D.YAxis, UnitVector3D.ZAxis);
            UnitVector3D newAxisX = new Vector3D(pos.AxisX.X, pos.AxisX.Y, pos.AxisX.Z).Normalize();

            var ang = UnitVector3D.XAxis.SignedAngleTo(newAxisX, UnitVector3D.ZAxis);
            CoordinateSystem relativeCS = CoordinateSystem.RotateTo(UnitVector3D.XAxis, newAxisX, UnitVector3D.ZAxis);

            // A flip negates the chosen world axis, which is a reflection; this flipping system is
            // composed with the rotation before the origin is applied.
            if (pos.IsFlipX || pos.IsFlipY)
            {
                //https://gamedev.stackexchange.com/questions/201304/why-does-transformation-with-x-1-produce-the-same-result-as-applying-unilatera
                UnitVector3D yAxis = pos.IsFlipY ? UnitVector3D.YAxis.Negate() : UnitVector3D.YAxis;
                UnitVector3D xAxis = pos.IsFlipX ? UnitVector3D.XAxis.Negate() : UnitVector3D.XAxis;

                CoordinateSystem flippingCS = new CoordinateSystem(new Point3D(), xAxis, yAxis, UnitVector3D.ZAxis);

                relativeCS = relativeCS.Transform(flippingCS);
            }

            // absoluteCS has its origin at pos.Origin but keeps the world axes, so composing it
            // with relativeCS adds the translation to the rotated and possibly flipped frame.
            CoordinateSystem finalCS = absoluteCS.Transform(relativeCS);

            return finalCS;
        }

        /// <summary>
        /// Removes the tagged walls whose lines Utils.FilterOutLines drops when compared against
        /// the floor contour lines.
        /// </summary>
        public static List<(WallGeometry, string, string, Line2D, string)> FilterOutLines
        (
            List<(WallGeometry, string, string, Line2D, string)> allLinesRaw,
            List<Line2D> floorContourLines,
            double eps,
            double angleDegreesEps
        )
        {

            var allLines = allLinesRaw.Select(o => o.Item4).ToList();
            var restLines = Utils.FilterOutLines(allLines, floorContourLines, eps, angleDegreesEps);

            // Contains uses Line2D equality, so every tagged wall whose line equals a kept line
            // stays, including walls with duplicate geometry.
            var filteredLines = allLinesRaw.Where(o => restLines.Contains(o.Item4)).ToList();

            return filteredLines;
        }
    }
}
