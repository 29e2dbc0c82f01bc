/*
 * Gives each structural part its own instance of the same element-dimension type: joint, slab,
 * upper and lower beams, column, wall, ceiling and opening.
 */
namespace Models.Norratec
{
    public sealed class NorratecStructure
    {
        public NorratecStructureElement Joint { get; set; }
        public NorratecStructureElement Slab { get; set; }
        public NorratecStructureElement UpperBeam { get; set; }
        public NorratecStructureElement LowerBeam { get; set; }
        public NorratecStructureElement Column { get; set; }
        public NorratecStructureElement Wall { get; set; }
        public NorratecStructureElement Ceiling { get; set; }
        public NorratecStructureElement Opening { get; set; }
    }
}
