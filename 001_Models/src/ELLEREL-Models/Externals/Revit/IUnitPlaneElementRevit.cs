/*
 * Plane element: nested Position lists as contours, plus a Segment slope direction and a slope
 * value.
 */
using Models.Architecture.Common;
using System.Collections.Generic;

namespace Models.Externals.Revit
{
    public interface IUnitPlaneElementRevit
    {
        List<List<Position>> Contours { get; set; }
        Segment SlopeDirection { get; set; }
        double Slope { get; set; }
    }
}
