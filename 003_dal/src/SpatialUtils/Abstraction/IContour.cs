/*
 * Declares a contour as one external loop of 2D points plus any number of internal loops.
 */
using System.Collections.Generic;

namespace Platform.Nemesis.DAL.Models
{
    public interface IContour
    {
        List<List<Point2DDB>> InternalLoops();
        List<Point2DDB> ExternalLoop();
    }
}
