/*
 * Pairs an element's ObjectId with its cross-section definition.
 */
using System;

namespace Models.Loads
{
    public sealed class ElementProperties
    {
        public ObjectId Object { get; set; }

        public CrossSectionDefinition CrossSectionDefinition { get; set; }
    }
}
