/*
 * Site division algorithms whose EnumMember names, like "siteDecompose", apply only with a
 * serializer that honours EnumMemberAttribute.
 */
using System.Runtime.Serialization;

namespace Models.MasterPlan
{
    public enum SiteDividingAlgorithm
    {
        [EnumMember(Value = "siteDecompose")]
        SiteDecompose,
        [EnumMember(Value = "polygonSplitter")]
        PolygonSplitter,
        [EnumMember(Value = "siteDecomposeGrid")]
        SiteDecomposeGrid
    }
}
