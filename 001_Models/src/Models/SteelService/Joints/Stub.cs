/*
 * Describes a stub by its material, section, vertical shift, height and placement; the constructor
 * gives every reference member a new default object.
 */
namespace Models.SteelService.Joints
{
    public sealed class Stub
    {
        public Material Mat { get; set; }
        public ProfileSection Sec { get; set; }
        public double DZ { get; set; }
        public double Height { get; set; }

        public SSPoint3D BasePoint { get; set; }
        public Offset BasePointOffset { get; set; }

        public Stub()
        {
            Mat = new Material();
            Sec = new ProfileSection();

            BasePoint = new SSPoint3D();
            BasePointOffset = new Offset();
        }
    }
}
