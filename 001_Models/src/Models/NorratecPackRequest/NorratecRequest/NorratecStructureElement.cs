/*
 * Dimensions of one structural element as floats: width, height, length, thickness, and top,
 * bottom and side offsets.
 */
namespace Models.Norratec
{
    public sealed class NorratecStructureElement
    {
        public float Width { get; set; }

        public float Height { get; set; }

        public float Length { get; set; }

        public float TopOffset { get; set; }

        public float BottomOffset { get; set; }

        public float Thickness { get; set; }

        public float SideOffset { get; set; }
    }
}
