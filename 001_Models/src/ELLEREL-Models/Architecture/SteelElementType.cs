/*
 * Steel element kinds: brace, beam, column or joint, defaulting to Unknown.
 */
namespace Models.Architecture
{
    public enum SteelElementType
    {
        Unknown,
        Brace,
        Beam,
        Column,
        Joint
    }
}
