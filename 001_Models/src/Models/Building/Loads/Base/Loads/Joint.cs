/*
 * Describes a joint: its node Identity, its offsets, and its released directions as SupportData.
 */
namespace Models.Loads
{
    public sealed class Joint
    {
        public Identity NodId { get; set; }

        public Offsets Offsets { get; set; }

        public SupportData ReleasedDirection { get; set; }
    }
}
