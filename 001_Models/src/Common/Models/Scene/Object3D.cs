/*
 * Describes a mesh object by its id, its material name and a list of triangles.
 */
using Models.StorageItem;
using System.Collections.Generic;

namespace Models.Scene
{
    public sealed class Object3D
    {
        public int Id { get; set; }

        public List<Triangle> Triangles { get; set; }

        public string Material { get; set; }
    }
}
