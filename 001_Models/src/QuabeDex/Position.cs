/*
 * Holds a position as integer X and Y coordinates.
 */
namespace Models.QuabeDex
{
    public sealed class Position
    {
        public int X { get; set; }
        public int Y { get; set; }
    }
}
