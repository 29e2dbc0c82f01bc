/*
 * Room kinds such as lifts, stairs, risers and sanitary rooms; Unknown is the default.
 */
namespace Models.Building.DalnoVel
{
    public enum RoomType
    {
        Unknown,
        Contour,
        Lift,
        Stair,
        SanitaryW,
        Riser,
        SanitaryM,
        Corridor,
        SanitaryForDisable
    }
}
