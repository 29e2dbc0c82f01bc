/*
 * Gap sizes: a regular gap and one between units.
 */
namespace Models.Norratec
{
    public sealed class NorratecGaps
    {
        public float Regular { get; set; }

        public float AmidstUnits { get; set; }
    }
}
