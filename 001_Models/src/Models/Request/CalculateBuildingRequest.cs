/*
 * Request to calculate a building: an id and a token string, the frame layout, parameters,
 * building type, environmental region, and a pack of element types for columns, beams, walls and
 * panels. Version is getter-only with the value 1, so it cannot be set after construction.
 */
using Models.Loads;

namespace Models.Building.DalnoVel
{
    public sealed class CalculateBuildingRequest
    {
        public string Id { get; set; }

        public string Token { get; set; }

        public BuildingFrameLayout FrameLayout { get; set; }
        
        public BuildingParameters Parameters { get; set; }

        public BuildingType BuildingType { get; set; }

        public EnvironmentalRegion EnvironmentalRegion { get; set; }
        
        public ElementTypesPack Types { get; set; }

        public int Version { get; } = 1;
    }

    public sealed class ElementTypesPack
    {
        public ElementType ColumnType { get; set; }

        public ElementType BeamType { get; set; }

        public WallType WallType { get; set; }

        public PanelType PanelType { get; set; }
    }
}
