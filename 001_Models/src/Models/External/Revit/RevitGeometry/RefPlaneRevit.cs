/*
 * A reference plane described by four Position values: origin, normal and two in-plane axis
 * vectors.
 */
using Models.Architecture.Common;

namespace Models.Externals.Revit
{
    public sealed class RefPlaneRevit
    {
        public Position Origin { get; set; }
        public Position Normal { get; set; }
        public Position XVec { get; set; }
        public Position YVec { get; set; }
    }
}
