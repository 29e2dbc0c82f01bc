/*
 * View model of an indexed mesh that drops normals and uses point view models that round their
 * coordinates.
 */
using System.Linq;

namespace Models.Scene
{
    public sealed class ObjectWithIndixes3DVM
    {
        public int Id { get; set; }
        public string Material { get; set; }
        public RenderColor Color { get; set; }
        public Point3DVM[] Points { get; set; }
        public int[] Indexes { get; set; }

        /// <summary>
        /// Maps each field: points become Point3DVM instances, indexes go into a new array, and
        /// null arrays stay null. The same Color object is reused rather than copied.
        /// </summary>
        internal static ObjectWithIndixes3DVM GetFromObjectWithIndixes3D(ObjectWithIndixes3D objectWithIndixes3D)
        {
            return new ObjectWithIndixes3DVM
            {
                Id = objectWithIndixes3D.Id,
                Material = objectWithIndixes3D.Material,
                Color = objectWithIndixes3D.Color,
                Points = objectWithIndixes3D.Points?.Select(pt => Point3DVM.GetFromPoint3D(pt)).ToArray(),
                Indexes = objectWithIndixes3D.Indexes?.ToArray(),
            };
        }
    }
}
