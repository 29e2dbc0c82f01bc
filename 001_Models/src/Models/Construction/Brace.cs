/*
 * A sealed Rod subtype for braces that adds no members of its own.
 */
namespace Models.Construction
{
    public sealed class Brace : Rod { }
}
