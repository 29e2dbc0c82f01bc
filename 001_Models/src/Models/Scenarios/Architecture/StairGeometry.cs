/*
 * Stair dimensions as display cells: integer height and flight and landing widths, double width
 * and length, and step dimensions kept as a string.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class StairGeometry
    {
        public Cell<int> Height { get; set; }
        public Cell<double> Width { get; set; }
        public Cell<double> Length { get; set; }
        public Cell<int> FlightWidth { get; set; }
        public Cell<int> LandingWidth { get; set; }
        public Cell<string> StepDimensions { get; set; }

        public StairGeometry()
        {
        }
    }
}
