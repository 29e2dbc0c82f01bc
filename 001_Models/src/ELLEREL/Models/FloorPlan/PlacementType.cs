/*
 * Floor plan placement kinds, hall and bedroom through void and office; Unknown is the zero
 * default, while Undefined is a separate member.
 */
using System;

namespace Models.FloorPlan
{
    public enum PlacementType
    {
        Unknown,
        Hall,
        Living,
        Bedroom,
        Kitchen,
        Bathroom,
        EnSuite,
        Utility,
        Stair,
        Lift,
        Corridor,
        Rise,
        Storage,
        KitchenLivingDiner,
        Loggy,
        Cupboard,
        Elevator,
        Garage,
        Riser,
        Undefined,
        Vent,
        Void,
        Office
    }
}
