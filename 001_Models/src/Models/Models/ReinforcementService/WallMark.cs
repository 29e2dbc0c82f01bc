/*
 * Identifies a wall's reinforcement mark by a cross-section type, height and reinforcement serial
 * numbers and a vertical rebar type string; DeepCopy returns a new mark with all four values.
 */
namespace Models.ReinforcementService
{
    public sealed class WallMark : IDeepCopy<WallMark>
    {
        public int CrossSectionType { get; set; }
        public int HeightSerialNumber { get; set; }
        public int ReinforcementSerialNumber { get; set; }
        public string TypeVerticalRebars { get; set; }

        public WallMark DeepCopy()
        {
            return new WallMark()
            {
                CrossSectionType = CrossSectionType,
                HeightSerialNumber = HeightSerialNumber,
                ReinforcementSerialNumber = ReinforcementSerialNumber,
                TypeVerticalRebars = TypeVerticalRebars,
            };
        }
    }
}
