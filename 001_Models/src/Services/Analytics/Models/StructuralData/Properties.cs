/*
 * Collects property packs for elements and property entries for rebar sets.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class Properties
    {
        public List<PropertyPack> PropertiesElements { get; set; }

        public List<PropertyRebarSet> RebarSetGeometry { get; set; }
    }
}
