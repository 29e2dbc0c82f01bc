/*
 * Modular entry: Id, InfoModular details and ModularGeometry, without technical data.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ModularProperty : Property<InfoModular, ModularGeometry>
    {
        public ModularProperty() : base()
        {
        }
    }
}
