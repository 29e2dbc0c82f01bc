/*
 * Thermal and sound transmission figures for openings and floors, kept as string cells with units.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class TechnicalData
    {
        public Cell<string> ThermalTransmittance { get; set; }
        public Cell<string> SoundTransmission { get; set; }

        public TechnicalData()
        {
        }
    }
}
