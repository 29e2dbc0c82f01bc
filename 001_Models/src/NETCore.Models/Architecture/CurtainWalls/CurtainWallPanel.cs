/*
 * Describes one curtain wall panel: its location, the ids of its top and bottom mullions, and a
 * single assembly layer. It also records its area, height, width, thickness and offset as floats.
 */
using Models.Architecture.Common;

namespace Models.Architecture
{
    public sealed class CurtainWallPanel
    {
        public int Id { get; set; }

        public DefinitionLocation Location { get; set; }
        public int TopMullion { get; set; }
        public int BottomMullion { get; set; }
        public ArchitectureAssembly.AssemblyLayer Assembly { get; set; }
        public float Area { get; set; }
        public float Height { get; set; }
        public float Width { get; set; }
        public float Thickness { get; set; }
        public float Offset { get; set; }
        public CurtainWallInfo Info { get; set; }
    }
}
