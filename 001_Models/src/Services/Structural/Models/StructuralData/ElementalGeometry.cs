/*
 * Holds an element's dimensions, cross section, volume and the flight and landing thicknesses as
 * cells typed as object, so readers must cast each value.
 */
using System;
using Models.Scenarios.ArchitecturalData;


namespace Models.Scenarios.StructuralData
{
    public sealed class ElementGeometry
    {
        public Cell<Object> Length { get; set; }
        public Cell<Object> Width { get; set; }
        public Cell<Object> Height { get; set; }
        public Cell<Object> CrossSection { get; set; }
        public Cell<Object> Volume { get; set; }
        public Cell<Object> FlightThickness { get; set; }
        public Cell<Object> LandingThickness { get; set; }
    }
}
