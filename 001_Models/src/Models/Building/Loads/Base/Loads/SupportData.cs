/*
 * Six independent flags, UX, UY, UZ, RX, RY and RZ, used both for supports and for a joint's
 * released directions.
 */
namespace Models.Loads
{
    public sealed class SupportData
    {
        public bool UX { get; set; }

        public bool UY { get; set; }

        public bool UZ { get; set; }

        public bool RX { get; set; }

        public bool RY { get; set; }

        public bool RZ { get; set; }
    }
}
