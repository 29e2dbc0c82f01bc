/*
 * Describes an outline point with an index, base and top positions, two control positions, a legal
 * flag and slope values.
 */
namespace Models.QuabeDex
{
    public sealed class Point
    {
        public int Index { get; set; }
        public Position Position { get; set; }
        public Position TopPosition { get; set; }

        public Position ControlA { get; set; }

        public Position ControlB { get; set; }
        public bool Legal { get; set; }
        public int SlopeAmount { get; set; }
        public double MaxSlopeAmount { get; set; }
    }
}
