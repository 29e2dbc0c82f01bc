/*
 * Holds an assembly's area, thickness and volume as cells typed as object.
 */
using System;
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.StructuralData
{
    public sealed class AssemblyGeometry
    {
        public Cell<Object> Area { get; set; }
        public Cell<Object> Thickness { get; set; }
        public Cell<Object> Volume { get; set; }
    }
}
