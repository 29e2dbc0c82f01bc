/*
 * Generic base for element entries: an integer Id, an info object and a geometry object. The
 * three-parameter form adds a technical-data object, and all three type arguments must be
 * reference types.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public class Property<InfoElement, Geom> where InfoElement : class where Geom : class
    {
        public int Id { get; set; }
        public InfoElement Info { get; set; }
        public Geom Geometry { get; set; }
    }

    public class Property<InfoElement, Geom, Tech> : Property<InfoElement, Geom> where InfoElement : class where Geom : class where Tech : class
    {
        public Tech TechnicalData { get; set; }
    }
}
