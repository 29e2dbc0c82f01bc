/*
 * Describes a wall's openings: whether it has them, and their spacing, width, height, vertical
 * placement and depth.
 */
namespace Models.QuabeDex
{
    public sealed class WallSection
    {
        public bool HasOpening { get; set; }
        public double Spacing { get; set; }
        public double OpeningWidth { get; set; }
        public double OpeningHeight { get; set; }
        public double VerticalPlacement { get; set; }
        public double OpeningDepth { get; set; }
    }
}
