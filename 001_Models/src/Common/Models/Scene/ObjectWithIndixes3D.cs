/*
 * Defines an indexed mesh from point, normal and index arrays together with a render colour; the
 * colour defaults to full opacity and a light gray diffuse stored as an ARGB integer.
 */
using Models.StorageItem;
using System.Drawing;

namespace Models.Scene
{
    public sealed class RenderColor
    {
        public double Opacity { get; set; } = 1.0;
        public int Diffuse { get; set; } = Color.LightGray.ToArgb();

    }
    public sealed class ObjectWithIndixes3D
    {
        public int Id { get; set; }
        public string Material { get; set; }
        public RenderColor Color { get; set; }
        public Point3D[] Points { get; set; }
        public Point3D[] Normals { get; set; }
        public int[] Indexes { get; set; }
    }
}
