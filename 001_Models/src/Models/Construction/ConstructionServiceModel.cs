/*
 * Top-level construction model: Version is fixed at 1, and the Sections and Basement lists stay
 * null until assigned.
 */
using System.Collections.Generic;

namespace Models.Construction
{
    public sealed class ConstructionServiceModel
    {
        public int Version { get; } = 1;
        public List<Section> Sections { get; set; }
        public List<Section> Basement { get; set; }
    }
}
