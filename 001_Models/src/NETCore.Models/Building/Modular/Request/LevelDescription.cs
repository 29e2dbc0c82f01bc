/*
 * Describes one level of a block by elevation, height and orientation. Its LevelId chooses a
 * layout and a layout variant by string id.
 */
using Models.Aggregate;
using Models.Building.Residential;

namespace Models.Building.Modular.Request
{
    public sealed class LevelDescription
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public LevelId LevelId { get; set; }
        // specific offset
        public TransferRotation Orientation { get; set; }
        public double LevelElevation { get; set; }
        public double LevelHeight { get; set; }
    }

    public class LevelId
    {
        public string LayoutId { get; set; }
        public string LayoutVariantId { get; set; }
    }
}
