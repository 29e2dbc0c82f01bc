/*
 * Holds the single Height dimension as a float.
 */
namespace Models.Norratec
{
    public sealed class NorratecDimensions
    {
        public float Height { get; set; }
    }
}
