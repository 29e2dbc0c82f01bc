/*
 * Plain integer counts per element category, such as doors, windows, walls, steel elements and
 * modulars; each starts at 0 until a caller sets it.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Quantities
    {
        public int Doors { get; set; }
        public int Windows { get; set; }
        public int Walls { get; set; }
        public int Columns { get; set; }
        public int Floors { get; set; }
        public int Roofs { get; set; }
        public int Stairs { get; set; }
        public int SteelElements { get; set; }
        public int ArchitecturalElement { get; set; }
        public int Modulars { get; set; }
    }
}
