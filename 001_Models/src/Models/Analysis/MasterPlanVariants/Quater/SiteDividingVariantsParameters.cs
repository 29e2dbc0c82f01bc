/*
 * Holds site-dividing settings. Width, length, target site area and rotation are ranges, while
 * alignment, street width and optimize are single double values.
 */
namespace Models.MasterPlan
{
    public sealed class SiteDividingVariantsParameters
    {
        public RangeParameter Width { get; set; }

        public RangeParameter Length { get; set; }

        public RangeParameter TargetSiteArea { get; set; }

        public SingleParameter Alignment { get; set; }

        public SingleParameter StreetWidth { get; set; }

        public RangeParameter Rotation { get; set; }

        public SingleParameter Optimize { get; set; }
    }
}
