/*
 * Vertical anchor choices; Middle is the zero default here, unlike Construction.Binding.
 */
namespace Models.Externals.Revit
{
    public enum Binding
    {
        Middle,
        Top,
        Bottom
    }
}
