/*
 * Cell kinds, corridor or free space, defaulting to Unknown.
 */
namespace Models.Construction
{
    public enum CellType
    {
        Unknown,
        Corridor,
        FreeSpace
    }
}
