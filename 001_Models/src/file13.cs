/*
 * Wraps a report object of any reference type T together with a Version that defaults to 1.
 */
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.StructuralData
{
    public sealed class
        StructuralReportsViewModels<T>
        where T : class
    {
        public int Version { get; set; } = 1;
        public T Reports { get; set; }
    }
}
