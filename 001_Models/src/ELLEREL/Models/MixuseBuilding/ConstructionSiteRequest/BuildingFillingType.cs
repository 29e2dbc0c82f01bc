/*
 * Filling strategies, Equally or MaxArea, with Unknown as the default.
 */
namespace Models.MixuseBuilding.ConstructionSiteRequest
{
    public enum BuildingFillingType
    {
        Unknown,
        Equally,
        MaxArea
    }
}
