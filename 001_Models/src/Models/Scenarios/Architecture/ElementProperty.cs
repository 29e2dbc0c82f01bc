/*
 * Element entry: Id, InfoObject details and ElementGeometry, without technical data.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ElementProperty : Property<InfoObject, ElementGeometry>
    {
        public ElementProperty() : base()
        {
        }
    }
}
