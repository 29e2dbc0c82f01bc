/*
 * Describes a beam kind for optimisation: its element type, span and step limits, steel material,
 * a GammaM0 value and a list of profile sections.
 */
using System.Collections.Generic;

namespace Models.SteelService
{
    public sealed class BeamDescription
    {
        public ElementType Type { get; set; }
        public SpanLimits SpanLimits { get; set; }
        public StepLimits StepLimits { get; set; }
        public Material Steel { get; set; }
        public double GammaM0 { get; set; }
        public List<ProfileSection> Profiles { get; set; }
    }
}
