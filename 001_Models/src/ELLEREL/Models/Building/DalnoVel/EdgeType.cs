/*
 * Edge kinds: doors, openings and walls; Unknown is the default.
 */
namespace Models.Building.DalnoVel
{
    public enum EdgeType
    {
        Unknown,
        LiftDoor,
        StairDoor,
        Door,
        Opening,
        Wall,
    }
}
