/*
 * Holds a washer's descriptive strings, its placement and its geometry; the constructor sets the
 * strings to empty and creates a default base point and offset, while Geometry stays null until
 * assigned.
 */
namespace Models.SteelService.Joints
{
    public sealed class Washer
    {
        public Washer()
        {
            Steel = string.Empty;
            Standard = string.Empty;
            Size = string.Empty;
            BasePoint = new SSPoint3D();
            BasePointOffset = new Offset();
        }

        public string Size { get; set; }

        public string Steel { get; set; }

        public string Standard { get; set; }

        public SSPoint3D BasePoint { get; set; }

        public Offset BasePointOffset { get; set; }

        public double Offset { get; set; }

        public WasherGeometry Geometry { get; set; }
    }
}
