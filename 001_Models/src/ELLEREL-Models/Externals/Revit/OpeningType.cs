/*
 * Opening kinds matching Common.OpeningType except LiftDoor, so Opening is 4 here but 5 there.
 */
namespace Models.Externals.Revit
{
    public enum OpeningType
    {
        Unknown,
        Window,
        Entry,
        Door,
        Opening
    }
}
