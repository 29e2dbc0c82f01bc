/*
 * A sealed Rod subtype for beams that adds no members of its own.
 */
namespace Models.Construction
{
    public sealed class Beam : Rod { }
}
