/*
 * Holds one string per group of building elements: internal, external and intersection walls,
 * floors and roof. The class applies no checks to the values.
 */
namespace Models.Architecture
{
    public sealed class AssembliesPatch
    {
        public string InternalWalls { get; set; }
        public string ExternalWalls { get; set; }
        public string Floors { get; set; }
        public string Roof { get; set; }
        public string InterSectionWalls { get; set; }
    }
}
