/*
 * Describes a 2D rectangle by its minimum and maximum X and Y.
 */
namespace Models.QuabeDex
{
    public sealed class FlatBounds
    {
        public double MinX { get; set; }
        public double MinY { get; set; }
        public double MaxX { get; set; }
        public double MaxY { get; set; }
    }
}
