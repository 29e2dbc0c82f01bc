/*
 * One diagram field: a main value and a tooltip value, both double cells with units.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class FieldInfo
    {
        public Cell<double> MainInfo { get; set; }
        public Cell<double> Tooltip { get; set; }

        public FieldInfo()
        {
        }
    }
}
