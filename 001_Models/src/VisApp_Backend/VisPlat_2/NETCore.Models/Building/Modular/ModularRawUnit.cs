/*
 * Defines a raw modular container that combines frame type, item geometry, code and position under
 * an id. The class also supplies shared string tags and negative ids reserved for generated
 * elements.
 */
using Models.Aggregate;

namespace Models.Building.Modular
{
    /// <summary>
    /// Container
    /// </summary>
    public sealed class ModularRawUnit : IDeepCopy<ModularRawUnit>
    {
        /// <summary>
        /// Tag casing is not uniform: StairConst and RiserConst are lowercase, so case-sensitive
        /// comparisons must use these exact values.
        /// </summary>
        public const string BedRoomConst = "Bedroom";
        public const string ContourConst = "Contour";
        public const string HoleConst = "Hole";
        public const string LiftConst = "Lift";
        public const string StairConst = "stair";
        public const string DoorConst = "Door";
        public const string OpeningConst = "Opening";
        public const string RiserConst = "rise";
        public const string CorridorConst = "Corridor";
        public const string SpaceConst = "Space";
        public const string FreeMassConst = "FreeMass";

        /// <summary>
        /// Reserved ids for generated free mass (-1000), corridor (-100) and contour (-10); all
        /// three are negative and distinct.
        /// </summary>
        public const int GeneratedFreeMassConst = -1000;
        public const int GeneratedCorridorConst = -100;

        public const int GeneratedContourrConst = -10;

        public ModularFrameType FrameType { get; set; }
        public ModularRawItem Item { get; set; }
        public ModularRawCode Code { get; set; }
        public ModularRawPosition Position { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// Item, Code and Position are deep-copied without null checks, so all three must be set;
        /// FrameType and Id are assigned directly.
        /// </summary>
        public ModularRawUnit DeepCopy()
        {
            return new ModularRawUnit()
            {
                 FrameType=FrameType,
                 Item = Item.DeepCopy(),
                 Code = Code.DeepCopy(),
                 Position = Position.DeepCopy(),
                 Id=Id
            };
        }
    }
}
