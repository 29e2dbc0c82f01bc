/*
 * Models a steel plate as an ordered outline of corners in local X/Y with a thickness, a Z offset
 * and a binding that decides which face the corners lie on, placed in space by a base point and a
 * rotating offset. GetGeometry turns the corners into placed 3D points.
 * GenerateSteelElementDefinition builds an export definition from a start point, an end point one
 * thickness along the rotated local Z axis, a Y direction, and a 2D profile.
 * GenerateProfileGeometry assembles that profile from straight, arc and chamfer segments plus
 * circular holes, using the static RoundCorners and ChamferCorners helpers for the trim points.
 * The two UpdateSteel overloads keep the steel text and the material object in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Models.Architecture;
using Models.Architecture.Common;
using Models.Shape;

using MathNet.Numerics.LinearAlgebra;
using MathNet.Spatial.Euclidean;
using SpatialUtils;
using MathNet.Spatial.Units;

namespace Models.SteelService.Joints
{
    public class Plate
    {
        private double _tp;

        /// <summary>
        /// Plate thickness; the setter stores the absolute value, so assigning -12 keeps 12 and the
        /// offsets computed from it stay non-negative.
        /// </summary>
        public double Tp
        {
            get { return _tp; }
            set
            {
                _tp = Math.Abs(value);
            }
        }

        /// <summary>
        /// UpdateSteel(Material) writes this as grade and standard joined by a vertical bar, while
        /// UpdateSteel(string) stores the raw name.
        /// </summary>
        public string Steel { get; protected set; }

        public Material SteelMaterial { get; protected set; }

        /// <summary>
        /// Corner order defines the outline; the profile uses only X and Y of each corner,
        /// GetGeometry also uses Z, and fewer than three corners yields no definition or profile.
        /// </summary>
        public List<Corner> Corners { get; set; }

        /// <summary>
        /// Decides which face the corner plane lies on: GetGeometry lifts Z by Tp for Bottom and by
        /// Tp/2 for Middle, and GenerateSteelElementDefinition starts that much higher.
        /// </summary>
        public PlateBinding Binding { get; set; }

        private List<Hole> _holes;

        public virtual List<Hole> Holes
        {
            get { return _holes; }
            set { _holes = value; }
        }

        public SSPoint3D BasePoint { get; set; }

        public Offset BasePointOffset { get; set; }

        /// <summary>
        /// Depth subtracted from every corner Z before the binding shift.
        /// </summary>
        public double Offset { get; set; }

        /// <summary>
        /// Defaults give Top binding, empty corner and hole lists, an empty steel text and a new
        /// material.
        /// </summary>
        public Plate()
        {
            Binding = PlateBinding.Top;
            Corners = new List<Corner>();
            Holes = new List<Hole>();
            Steel = string.Empty;
            SteelMaterial = new Material();
            BasePoint = new SSPoint3D();
            BasePointOffset = new Offset();
        }

        /// <summary>
        /// Each corner is copied, its Z is lowered by Offset and raised per binding, then it is
        /// passed through the offset transform and translated by BasePoint. With Offset 5, Tp 10
        /// and Middle binding, a corner at Z 0 ends at Z 0 (0 - 5 + 5) before the transform, which
        /// is the upper face when the definition uses the same values.
        /// </summary>
        public virtual List<SSPoint3D> GetGeometry()
        {
            List<SSPoint3D> geometry = new List<SSPoint3D>();
            // Transform receives this new Offset built from BasePointOffset rather than the
            // property itself.
            Offset offset = new Offset(BasePointOffset);
            foreach (Corner c in Corners)
            {
                SSPoint3D pt = new SSPoint3D(c.Point);
                pt.Z = pt.Z - this.Offset;
                if (Binding == PlateBinding.Bottom)
                {
                    pt.Z = pt.Z + Tp;
                }
                else if (Binding == PlateBinding.Middle)
                {
                    pt.Z = pt.Z + Tp / 2.0;
                }
                // The transform runs after the Z shifts and before the BasePoint translation, so
                // Offset and the binding shift are rotated with the plate.
                pt.Transform(offset);
                pt.X = pt.X + BasePoint.X;
                pt.Y = pt.Y + BasePoint.Y;
                pt.Z = pt.Z + BasePoint.Z;
                geometry.Add(pt);
            }
            return geometry;
        }

        /// <summary>
        /// A null material leaves both Steel and SteelMaterial unchanged; otherwise SteelMaterial
        /// becomes the DeepCopy of the argument.
        /// </summary>
        public void UpdateSteel(Material newSteel)
        {
            if (newSteel != null)
            {
                Steel = newSteel.Grade + "|" + newSteel.Standard;
                SteelMaterial = newSteel.DeepCopy();
            }
        }

        /// <summary>
        /// Setting a name alone drops the material object to null, so callers must not expect
        /// SteelMaterial to match Steel afterwards; a null or empty name changes nothing.
        /// </summary>
        public void UpdateSteel(string newSteelName)
        {
            if (!string.IsNullOrEmpty(newSteelName))
            {
                Steel = newSteelName;
                SteelMaterial = null;
            }
        }

        /// <summary>
        /// Returns null when there are fewer than three corners and throws when Corners is null.
        /// Otherwise the start point is the plate's lower face at the local origin, placed by
        /// translation and rotation. The end point lies Tp further along the rotated local Z axis.
        /// YDirection is the rotated local X axis, and Section is the profile from
        /// GenerateProfileGeometry.
        /// </summary>
        public SteelPlateDefinition GenerateSteelElementDefinition
            (DefinitionLocation location, int jointId)
        {
            SteelPlateDefinition spDef = null;

            if (Corners == null)
            {
                throw new ArgumentNullException("Corners");
            }
            if (Corners.Count > 2)
            {
                SSPoint3D bPoint = BasePoint;
                Offset bOffset = BasePointOffset;

                // do steel plate positioning
                double multiplier = 1.0;
                // Fraction of Tp lying below the offset plane: 1.0 for Top, 0.0 for Bottom, 0.5
                // for Middle.
                if (Binding == PlateBinding.Bottom)
                {
                    multiplier = 0.0;
                }
                else if (Binding == PlateBinding.Middle)
                {
                    multiplier = 0.5;
                }

                // start point and normal vector before offset and binding result
                double oriZInitial = -Offset - Tp * (multiplier);
                // The unit local Z vector becomes the thickness direction and the unit local X
                // vector on the next line becomes the exported Y direction once both are rotated.
                Point3D oriStartPt = new Point3D(0.0, 0.0, 1.0);
                Point3D oriNormalVect = new Point3D(1.0, 0.0, 0.0);
                // This local start Z is the lower face. With Offset 0 and Tp 10 it is -10 for Top,
                // 0 for Bottom and -5 for Middle, and the end point is always 10 higher along the
                // normal.
                Point3D oriEndPt = new Point3D(0.0, 0.0, oriZInitial);
                double spDiameter = Tp;

                // create rotation matrix from positioning
                Matrix<double> plateRotMtx = bOffset.rotXYZ4D;
                // MathNet fills Dense(4, 4, array) column by column, so the last four values form
                // the translation column (offset shifts plus base point). Multiplying by the
                // rotation on the right rotates a point first and then translates it.
                Matrix<double> shearPlateTransfMtx =
                    Matrix<double>.Build.Dense(4, 4, new double[]
                    {
                            1.0, 0.0, 0.0, 0.0,
                            0.0, 1.0, 0.0, 0.0,
                            0.0, 0.0, 1.0, 0.0,
                            bOffset.dX + bPoint.X, bOffset.dY + bPoint.Y, bOffset.dZ + bPoint.Z,1.0 })
                    * plateRotMtx;

                // transform shear plate
                Point3D rotatedNormalVect = Normalize(RotatePoint(oriStartPt, plateRotMtx), 0.00000001);
                // The two direction vectors use only the rotation matrix, and Normalize snaps
                // components within 1e-8 of zero to exactly zero so axis-aligned directions export
                // cleanly.
                Point3D exportY = Normalize(RotatePoint(oriNormalVect, plateRotMtx), 0.00000001);
                // Only the start point goes through the full rotate-then-translate matrix.
                Point3D rotatedEndPt = RotatePoint(oriEndPt, shearPlateTransfMtx);
                
                // generate position object for steel shear plate def
                Position spDefPos = new Position();
                {
                    // Position stores floats, so the coordinates are narrowed here.
                    spDefPos.X = (float)rotatedEndPt.X;
                    spDefPos.Y = (float)rotatedEndPt.Y;
                    spDefPos.Z = (float)rotatedEndPt.Z;
                }
                Position spDefEnd = new Position();
                {
                    spDefEnd.X = (float)exportY.X;
                    spDefEnd.Y = (float)exportY.Y;
                    spDefEnd.Z = (float)exportY.Z;
                }
                Position spDefEndPt = new Position();
                {
                    // End point equals start plus Tp times the unit normal; with start (0,0,-5),
                    // normal (0,0,1) and Tp 10 it is (0,0,5).
                    spDefEndPt.X = (float)(rotatedEndPt.X + spDiameter * rotatedNormalVect.X);
                    spDefEndPt.Y = (float)(rotatedEndPt.Y + spDiameter * rotatedNormalVect.Y);
                    spDefEndPt.Z = (float)(rotatedEndPt.Z + spDiameter * rotatedNormalVect.Z);
                }
                spDef = new SteelPlateDefinition()
                {
                    Id = jointId,
                    Location = location,
                    StartPosition = spDefPos,
                    EndPosition = spDefEndPt,
                    Section = GenerateProfileGeometry(),
                    YDirection = spDefEnd,
                    ElementType = SteelElementType.Joint
                };
            }

            return spDef;
        } 
    
        /// <summary>
        /// Throws when Corners is null and returns null for fewer than three corners. It walks the
        /// corners in order, carrying prevPt as the end of the last emitted piece. A Sharpened
        /// corner adds a line to the corner itself. A Rounded corner adds a line to its first
        /// tangent point plus an arc of radius r. A Chamfered corner adds a line to its first cut
        /// point plus the chamfer line. Each hole becomes its own contour of two semicircles.
        /// </summary>
        private ProfileGeometry GenerateProfileGeometry()
        {
            ProfileGeometry shearPlateProfileGeom = null;
            if (Corners == null)
            {
                throw new ArgumentNullException("Corners");
            }

            if(this.Corners.Count > 2)
            {
                shearPlateProfileGeom = new ProfileGeometry();
                shearPlateProfileGeom.Shapes = new List<ProfileShape>();
                ProfileShape profileShape = new ProfileShape();
                ShapeContour shearPlateBound = new ShapeContour();
                shearPlateBound.Segments = new List<ContourSegment>();
                Point2D prevPt = new Point2D();
                Point2D nextPt = new Point2D();
                int pntCount = Corners.Count;
                // The walk starts from the last corner so that corner 0 has a previous point.
                prevPt = new Point2D(Corners[pntCount - 1].Point.X,
                        Corners[pntCount - 1].Point.Y);

                // When the last corner is sharp, the first line can start at its point and the
                // loop closes by itself. Otherwise corner 0's leading line is withheld, and a
                // closing line is added after the loop instead.
                bool isCornerSharp = Corners[pntCount - 1].type == CornerType.Sharpened;
                for (int i = 0; i < pntCount; i++)
                {
                    // For the last corner the next point is the start of the first emitted
                    // segment, which is corner 0's trim point rather than the raw corner when
                    // corner 0 is rounded or chamfered.
                    nextPt = (i == pntCount - 1)
                        ? shearPlateBound.Segments[0].Start
                        : new Point2D(Corners[i + 1].Point.X, Corners[i + 1].Point.Y);
                    Corner currCorner = Corners[i];
                    if (currCorner.type == CornerType.Sharpened)
                    {
                        // The condition reduces to isCornerSharp or i > 0, skipping only corner
                        // 0's leading line when the last corner is trimmed.
                        if (isCornerSharp || (!isCornerSharp && i > 0))
                        {
                            shearPlateBound.Segments.Add(new SegmentLine()
                            {
                                Start = prevPt,
                                End = currCorner.Point.GetPoint2D()
                            });
                        }
                        prevPt = new Point2D(currCorner.Point.X, currCorner.Point.Y);
                        continue;
                    }

                    // other corners
                    if (currCorner.type == CornerType.Rounded)
                    {
                        // RoundCorners returns the tangent points on the incoming and outgoing
                        // edges; the arc runs from the first to the last.
                        List<Point2D> roundedCornerPts = RoundCorners(prevPt, currCorner.Point.GetPoint2D(), nextPt, currCorner.r);
                        if (isCornerSharp || (!isCornerSharp && i > 0))
                        {
                            shearPlateBound.Segments.Add(new SegmentLine()
                            {
                                Start = prevPt,
                                End = roundedCornerPts[0]
                            });
                        }
                        // Orientation comes from the sign of the 2D cross product of incoming and
                        // outgoing edges: corner (10,0) between (0,0) and (10,10) gives 10*10 -
                        // 0*0 = 100, a left turn, so CCW; a negative product means CW.
                        shearPlateBound.Segments.Add(new SegmentArc()
                        {
                            Start = roundedCornerPts[0],
                            End = roundedCornerPts.Last(),
                            Radius = currCorner.r,
                            Orientation = ((currCorner.Point.X - prevPt.X) * (nextPt.Y - currCorner.Point.Y)
                                - (currCorner.Point.Y - prevPt.Y) * (nextPt.X - currCorner.Point.X)) < 0.0
                                ? Orientation.CW
                                : Orientation.CCW
                        });
                        prevPt = roundedCornerPts.Last();
                        continue;
                    }
                    // chamfered
                    if (currCorner.type == CornerType.Chamfered)
                    {
                        // ChamferCorners returns the cut points dPrev back along the incoming edge
                        // and dNext forward along the outgoing edge.
                        List<Point2D> chamferedPts = ChamferCorners(prevPt, currCorner.Point.GetPoint2D(), nextPt, currCorner.dPrev, currCorner.dNext);
                        if (isCornerSharp || (!isCornerSharp && i > 0))
                        {
                            shearPlateBound.Segments.Add(new SegmentLine()
                            {
                                Start = prevPt,
                                End = chamferedPts[0]
                            });
                        }
                        shearPlateBound.Segments.Add(new SegmentLine()
                        {
                            Start = chamferedPts[0],
                            End = chamferedPts.Last()
                        });
                        prevPt = chamferedPts.Last();
                        continue;
                    }
                }

                // Closes the outline from the last corner's trim end to the start of the first
                // segment when the last corner was not sharp.
                if (!isCornerSharp)
                {
                    shearPlateBound.Segments.Add(new SegmentLine()
                    {
                        Start = prevPt,
                        End = nextPt
                    });
                }

                profileShape.Outer = shearPlateBound;
                // handle holes
                if(Holes != null)
                {
                    // Holes stays unset on the shape when the plate's Holes list is null; an empty
                    // list gives an empty hole list.
                    profileShape.Holes = new List<ShapeContour>();
                    foreach (Hole h in Holes)
                    {
                        shearPlateBound = new ShapeContour();
                        shearPlateBound.Segments = new List<ContourSegment>();
                        // Hole diameter d is halved, and the circle is drawn as two CCW half arcs
                        // from (cx+r, cy) to (cx-r, cy) and back.
                        double holeRadius = 0.5 * h.d;
                        // semicircle 1
                        shearPlateBound.Segments.Add(new SegmentArc()
                        {
                            Start = new Point2D(h.Center.X + holeRadius, h.Center.Y),
                            End = new Point2D(h.Center.X - holeRadius, h.Center.Y),
                            Radius = holeRadius,
                            Orientation = Orientation.CCW
                        });

                        //semicircle 2
                        shearPlateBound.Segments.Add(new SegmentArc()
                        {
                            Start = new Point2D(h.Center.X - holeRadius, h.Center.Y),
                            End = new Point2D(h.Center.X + holeRadius, h.Center.Y),
                            Radius = holeRadius,
                            Orientation = Orientation.CCW
                        });
                        profileShape.Holes.Add(shearPlateBound);
                    }
                }
                shearPlateProfileGeom.Shapes.Add(profileShape);
            }

            return shearPlateProfileGeom;
        }
        
        /// <summary>
        /// Moves from the corner toward each neighbour by the given distance. With corner (0,0),
        /// point1 (10,0), point2 (0,10), dPrev 2 and dNext 3, it returns (2,0) then (0,3).
        /// </summary>
        public static List<Point2D> ChamferCorners(Point2D point1, Point2D pointAngle, Point2D point2, double dPrev, double dNext)
        {
            List<Point2D> retVal = new List<Point2D>();
            Vector2D v1 = point1 - pointAngle;
            Vector2D v2 = point2 - pointAngle;
            v1 = v1.Normalize();
            v2 = v2.Normalize();
            v1 = v1 * dPrev;
            v2 = v2 * dNext;

            Point2D chamferedPt1 = new Point2D(pointAngle.X + v1.X, pointAngle.Y + v1.Y);
            Point2D chamferedPt2 = new Point2D(pointAngle.X + v2.X, pointAngle.Y + v2.Y);
            retVal.Add(chamferedPt1);
            retVal.Add(chamferedPt2);
            return retVal;
        }

        /// <summary>
        /// Both edges are shifted sideways by radius and intersected to find the arc centre. Then
        /// the same shifts are undone from that centre to get the tangent points. For point1 (0,0),
        /// corner (10,0), point2 (10,10) and radius 2, the shifts (0,2) and (-2,0) give lines y=2
        /// and x=8 meeting at (8,2), so it returns (8,0) and (10,2).
        /// </summary>
        public static List<Point2D> RoundCorners(Point2D point1, Point2D pointAngle, Point2D point2, double radius)
        {
            List<Point2D> retVal = new List<Point2D>();
            Point2D pt1, pt2;
            Vector2D offsetvPrev = new Vector2D();
            Vector2D offsetvNext = new Vector2D();
            Vector2D vPrev = pointAngle - point1;
            Vector2D vNext = point2 - pointAngle;
            Angle angle = vPrev.AngleTo(vNext);
            // A negative angle picks the normals rotated clockwise, (y,-x); otherwise the
            // counter-clockwise normals (-y,x) are used.
            if (angle.Degrees < 0.0)
            {
                offsetvPrev = new Vector2D(vPrev.Y, -vPrev.X);
                offsetvNext = new Vector2D(vNext.Y, -vNext.X);
            }
            else
            {
                offsetvPrev = new Vector2D(-vPrev.Y, vPrev.X);
                offsetvNext = new Vector2D(-vNext.Y, vNext.X);
            }
            offsetvPrev = offsetvPrev.Normalize();
            offsetvNext = offsetvNext.Normalize();
            offsetvPrev = offsetvPrev * radius;
            offsetvNext = offsetvNext * radius;
            Line2D pretangentLine = new Line2D(point1 + offsetvPrev, pointAngle + offsetvPrev);
            Line2D nexttangentLine = new Line2D(pointAngle + offsetvNext, point2 + offsetvNext);
            Point2D? intersectionPt = pretangentLine.IntersectWith(nexttangentLine);

            // When the shifted edge lines do not intersect, the returned list stays empty.
            if (intersectionPt != null)
            {
                Point2D intersectPt = intersectionPt.Value;
                // first step back then select
                offsetvPrev = offsetvPrev.Negate();
                offsetvNext = offsetvNext.Negate();
                pt1 = new Point2D(intersectPt.X + offsetvPrev.X,
                                  (float)(intersectPt.Y + offsetvPrev.Y));
                pt2 = new Point2D(intersectPt.X + offsetvNext.X,
                              (float)(intersectPt.Y + offsetvNext.Y));
                retVal.Add(pt1);
                retVal.Add(pt2);
            }
            return retVal;
        }



        /// <summary>
        /// A four-row matrix gets the homogeneous coordinate 1 so its translation column applies;
        /// any other matrix is applied to the plain 3-vector. Only the first three result
        /// components are kept.
        /// </summary>
        private Point3D RotatePoint(Point3D point, Matrix<double> mtx)
        {
            Vector<double> res;
            if (mtx.RowCount == 4)
            {
                Vector<double> inPt = Vector<double>.Build
                .Dense(new double[] { point.X, point.Y, point.Z, 1.0 });
                res = mtx.Multiply(inPt);
            }
            else
            {
                Vector<double> inPt = Vector<double>.Build
                .Dense(new double[] { point.X, point.Y, point.Z });
                res = mtx.Multiply(inPt);
            }

            return new Point3D(res[0], res[1], res[2]);
        }

        /// <summary>
        /// Divides each component by the vector length and replaces any component with magnitude at
        /// or below eps by 0, so (1e-12, 0, 2) becomes (0, 0, 1).
        /// </summary>
        private Point3D Normalize(Point3D pt, double eps)
        {
            double norm = Math.Sqrt(pt.X * pt.X + pt.Y * pt.Y + pt.Z * pt.Z);
            double nX = pt.X / norm;
            nX = Math.Abs(nX) <= eps ? 0 : nX;
            double nY = pt.Y / norm;
            nY = Math.Abs(nY) <= eps ? 0 : nY;
            double nZ = pt.Z / norm;
            nZ = Math.Abs(nZ) <= eps ? 0 : nZ;

            return new Point3D(nX, nY, nZ);
        }
    }
}
