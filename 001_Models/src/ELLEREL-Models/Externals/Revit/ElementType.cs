/*
 * Element kinds including ramps and grade beams; Unknown is the default.
 */
namespace Models.Externals.Revit
{
    public enum ElementType
    {
        Unknown,
        Beam,
        Column,
        Ramp,
        GradeBeam
    }
}
