/*
 * Counts structural elements per category as plain integers that start at zero; stairs are counted
 * by flight.
 */
namespace Models.Scenarios.StructuralData
{
    public sealed class Quantities
    {
        public int Walls { get; set; }

        public int Beams { get; set; }

        public int Braces { get; set; }

        public int Columns { get; set; }

        public int Slabs { get; set; }

        public int StairFlights { get; set; }

        public int FoundationSlabs { get; set; }

        public int PileCaps { get; set; }
    }
}
