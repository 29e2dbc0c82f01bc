/*
 * Holds a rod cross-section: height and width, plus the doubles I_y, I_z, I_t, A, A_y and A_z.
 */
namespace Models.Loads
{
    public sealed class CrossSectionDefinition
    {
        public double Height { get; set; }

        public double Width { get; set; }

        public double I_y { get; set; }

        public double I_z { get; set; }

        public double I_t { get; set; }

        public double A { get; set; }

        public double A_y { get; set; }

        public double A_z { get; set; }
    }
}
