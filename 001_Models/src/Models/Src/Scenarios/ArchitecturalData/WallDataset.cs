

/*
 * Holds a wall's area and perimeter as double cells and its height and thickness as int cells,
 * used as the geometry type of WallProperty.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Wallgeometry
    {
        public Cell<double> Area { get; set; }
        public Cell<int> Height { get; set; }
        public Cell<int> Thickness { get; set; }
        public Cell<double> Perimeter { get; set; }
    }

    public sealed class WallProperty : Property<InfoWall, Wallgeometry, TechnicalData>
    {
    }
}
