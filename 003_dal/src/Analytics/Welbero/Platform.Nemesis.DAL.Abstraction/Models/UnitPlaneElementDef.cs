/*
 * Shared fields for plane-shaped elements such as ceilings and floors: outlines as lists of point
 * lists, parameters, and a slope with its direction segment. Name, FamilyName and Contours start
 * empty rather than null, while Properties and SlopeDirection start null.
 */
using System.Collections.Generic;

namespace Platform.Nemesis.DAL.Models
{
    public class UnitPlaneElementDef
    {
        public int Id { get; set; }

        public long? ElementId { get; set; }

        public string Name { get; set; } = string.Empty;

        public string FamilyName { get; set; } = string.Empty;

        public List<List<Point3DDB>> Contours { get; set; } = new List<List<Point3DDB>>();

        public List<SpeckleParameterDef> Properties { get; set; }

        public double Slope { get; set; }

        public SegmentDef SlopeDirection { get; set; }
    }
}
