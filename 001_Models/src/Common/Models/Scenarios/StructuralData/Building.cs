/*
 * Holds a building as a list of sections, which is null until assigned.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class Building
    {
        public List<Section> Sections { get; set; }
    }
}
