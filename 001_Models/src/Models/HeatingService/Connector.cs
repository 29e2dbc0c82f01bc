/*
 * Connector drawn as a 3D polyline. Two points give one line, and three points give two lines
 * joined at the middle point. The parameterless constructor leaves Polyline null until it is
 * assigned.
 */
using System.Collections.Generic;
using MathNet.Spatial;
using MathNet.Spatial.Euclidean;
using SpatialUtils;
using Line3D = MathNet.Spatial.Euclidean.Line3D;
namespace Models.HeatingService
{
    public sealed class Connector
    {
        public List<Line3D> Polyline { get; set; }

        public Connector(Point3D StartPoint, Point3D EndPoint)
        {
            Polyline = new List<Line3D> { new Line3D(StartPoint, EndPoint) };
        }

        public Connector(Point3D StartPoint, Point3D MidPoint, Point3D EndPoint)
        {
            Polyline = new List<Line3D> { new Line3D(StartPoint, MidPoint), new Line3D(MidPoint, EndPoint) };
        }
        public Connector()
        {

        }
    }
}
