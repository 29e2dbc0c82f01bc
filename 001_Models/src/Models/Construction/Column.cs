/*
 * A sealed Rod subtype for columns that adds no members of its own.
 */
namespace Models.Construction
{
    public sealed class Column : Rod { }
}
