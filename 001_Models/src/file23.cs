/*
 * Schedule of structural elements, kept as a list of Row entries.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class StructuralElementsSchedule
    {
        public List<Row> Rows { get; set; }
    }
}
