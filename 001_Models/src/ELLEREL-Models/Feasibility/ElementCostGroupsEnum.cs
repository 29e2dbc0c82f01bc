/*
 * Element cost groups from substructure and frame through finishes, services, lifts and drainage;
 * Unknown is the zero default for unset values.
 */
namespace Models.Feasibility
{
    public enum ElementCostGroupsEnum
    {
        Unknown,
        SubStructure,
        FrameAndUpperFloors,
        Roof,
        Stairs,
        ExternalWallsDoorsWindows,
        InternalWallsAndPartitions,
        InternalDoors,
        WallFinishes,
        FloorFinishes,
        CeilingFinishes,
        FFandE,
        MEPServices,
        LiftAndConveyors,
        Drainage
    }
}
