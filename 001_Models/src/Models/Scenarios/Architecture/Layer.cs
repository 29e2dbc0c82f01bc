/*
 * One layer: its material identity, its function, and a float thickness whose unit is kept as free
 * text.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Layer
    {
        public string materialIdentity { get; set; }
        public string function { get; set; }
        public float thickness { get; set; }
        public string unit { get; set; }

        public Layer()
        {
        }
    }
}
