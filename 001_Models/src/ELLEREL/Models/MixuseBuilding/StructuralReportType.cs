/*
 * Report kinds, declared in namespace Models.MixusedBulding rather than Models.MixuseBuilding.
 */
namespace Models.MixusedBulding
{
    public enum StructuralReportType
    {
        Unknown,
        Residential,
        DalnoVel
    }
}
