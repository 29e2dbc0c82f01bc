/*
 * Builds a right-handed orthonormal frame on the plane of a 3D contour and maps coordinates
 * between world space and that plane. CreateFromContour takes X from the first edge and Z from its
 * cross product with the second edge, and the frame's origin is the first edge's start point.
 * Lines are flattened to 2D by projecting their endpoints onto X and Y. 2D points are lifted back
 * by scaling the axes and adding the origin.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using MathNet.Spatial.Euclidean;
using UnitVector3D = MathNet.Spatial.Euclidean.UnitVector3D;
using Line3D = MathNet.Spatial.Euclidean.Line3D;
using Point3D = MathNet.Spatial.Euclidean.Point3D;
using Point2D = MathNet.Spatial.Euclidean.Point2D;
using Line2D = MathNet.Spatial.Euclidean.Line2D;

[assembly: InternalsVisibleTo("SpatialUtils.Tests")]
namespace SpatialUtils {
    public struct LocalAxis {
        public UnitVector3D XAxis { get; }

        public UnitVector3D YAxis { get; }

        public UnitVector3D ZAxis { get; }

        public Point3D Origin { get; }

        private LocalAxis(UnitVector3D xAxis, UnitVector3D yAxis, UnitVector3D zAxis, Point3D origin) {
            XAxis = xAxis;
            YAxis = yAxis;
            ZAxis = zAxis;
            Origin = origin;
        }

        public static LocalAxis CreateFromContour(Line3D[] contour) {
            var firstEdge = contour[0];
            var xDirection = firstEdge.Direction;
            // The contour needs at least two edges, and the first two must not be parallel, since
            // their cross product then has no direction.
            var zDirection = xDirection.CrossProduct(contour[1].Direction);
            var yDirection = zDirection.CrossProduct(xDirection); // Now perpendicular because ortho-normal

            return new LocalAxis(xDirection, yDirection, zDirection, firstEdge.StartPoint);
        }

        public List<Line2D> TransformLines(IEnumerable<Line3D> lines) {
            return lines.Select(TransformToLine2D)
                        .ToList();
        }

        public Point3D[] TransformPoints(IEnumerable<Point2D> points) {
            return points.Select(TransformToPoint3D)
                .ToArray();
        }

        private Point3D TransformToPoint3D(Point2D point) {
            // The dot products with the world axes just read out the components of vector; for
            // example, (2,3) with X=(0,1,0), Y=(0,0,1) and origin (1,1,1) maps to (1,3,4).
            var vector = XAxis.ScaleBy(point.X) + YAxis.ScaleBy(point.Y);

            var x = UnitVector3D.XAxis.DotProduct(vector) + Origin.X;
            var y = UnitVector3D.YAxis.DotProduct(vector) + Origin.Y;
            var z = UnitVector3D.ZAxis.DotProduct(vector) + Origin.Z;

            return new Point3D(x, y, z);
        }

        private Point2D TransformToPoint2D(Point3D point) {
            // Projecting onto the in-plane axes drops any offset along Z, so an off-plane point
            // lands on its foot in the plane; for on-plane points this inverts TransformToPoint3D.
            var vector = point - Origin;

            var x = vector.DotProduct(XAxis);
            var y = vector.DotProduct(YAxis);

            return new Point2D(x, y);
        }

        private Line2D TransformToLine2D(Line3D line) {
            // Mapping only the endpoints is enough because the transform is affine, so the segment
            // stays straight.
            var start = TransformToPoint2D(line.StartPoint);
            var end = TransformToPoint2D(line.EndPoint);

            return new Line2D(start, end);
        }
    }
}
