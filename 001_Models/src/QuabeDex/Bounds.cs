/*
 * Describes a box by its centre point and its size along X, Y and Z.
 */
namespace Models.QuabeDex
{
    public sealed class Bounds
    {
        public double CentreX { get; set; }
        public double CentreY { get; set; }
        public double CentreZ { get; set; }
        public double SizeX { get; set; }
        public double SizeY { get; set; }
        public double SizeZ { get; set; }
    }
}
