/*
 * Object kinds such as joints, footings, column pieces, railings and stalls; Unknown is the
 * default.
 */
namespace Models.Externals.Revit
{
    public enum ObjectType
    {
        Unknown,
        NorratecJoint,
        ColumnFooting,
        PVColumnEdge,
        PVColumnMid,
        CarCountingSystem,
        Parcs,
        EvChargingStation,
        Railing,
        Stall,
    }
}
