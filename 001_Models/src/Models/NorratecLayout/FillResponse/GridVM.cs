/*
 * Wraps the MeshVM of a grid.
 */
namespace Models.Norratec
{
    public sealed class GridVM
    {
        public MeshVM Mesh { get; set; }
    }
}
