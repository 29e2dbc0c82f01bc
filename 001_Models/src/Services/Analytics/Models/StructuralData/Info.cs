/*
 * Holds an element's mark and material as plain strings.
 */
namespace Models.Scenarios.StructuralData
{
    public sealed class Info
    {
        public string Mark { get; set; }
        public string Material { get; set; }
    }
}
