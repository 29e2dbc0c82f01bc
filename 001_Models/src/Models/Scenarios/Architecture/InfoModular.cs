/*
 * Descriptive text for a modular entry: its mark, usage and type, all plain strings.
 */
using System;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class InfoModular
    {
        public string Mark { get; set; }
        public string Usage { get; set; }
        public string Type { get; set; }

        public InfoModular()
        {
        }
    }
}
