/*
 * Opening kinds; Unknown is first, so it is the unset default.
 */
namespace Models.Architecture.Common
{
    public enum OpeningType
    {
        Unknown, 
        Window, 
        Entry,
        Door,
        LiftDoor,
        Opening
    }
}
