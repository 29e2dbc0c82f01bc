/*
 * Element kinds Glulam and LVLGLS, with Unknown as the default.
 */
namespace Models.Building
{
    public enum ElementType
    {
        Unknown,
        Glulam,
        LVLGLS,
    }
}
