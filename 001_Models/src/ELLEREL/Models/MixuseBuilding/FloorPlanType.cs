/*
 * Floor plan kinds from office and residential to roof levels.
 */
namespace Models.MixuseBuilding
{
    public enum FloorPlanType
    {
        Unknown,
        Office,
        Residential,
        Parking,
        Basement,
        TechnicalFloor,
        BlockRoof,
        LiftRoof
    }
}
