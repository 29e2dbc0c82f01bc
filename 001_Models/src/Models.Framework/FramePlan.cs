/*
 * Maps a kernel or shaft room type to the room type of its entry, such as LiftShaft to LiftEntry.
 */
using Models.Aggregate;

namespace Models.FramePlan
{
    public static class RoomTypeExtensions
    {
        public static RoomType GetDoorType(this RoomType roomType)
        {
            switch (roomType)
            {
                case RoomType.Kernel:
                    return RoomType.KernelEntry;
                case RoomType.LiftShaft:
                    return RoomType.LiftEntry;
                case RoomType.StairShaft:
                    return RoomType.StairEntry;
                case RoomType.RiserShaft:
                    return RoomType.RiserEntry;
                // Every other type, including the entry types themselves, has no entry type and
                // yields Unknown.
                default:
                    return RoomType.Unknown;
            }
        }
    }
}
