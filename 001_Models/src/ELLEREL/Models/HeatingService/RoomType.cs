/*
 * Room kinds kitchen, bedroom, bathroom and hall; Unknown is the default.
 */
namespace Models.HeatingService
{
    public enum RoomType
    {
        Unknown,
        Kitchen,
        Bedroom,
        Bathroom,
        Hall
    }
}
