/*
 * Building metric queries: level counts, site area against a construction site Polygon, height,
 * and GEA, GIA and NIA areas as doubles.
 */
using Models.Aggregate;

namespace Models.MixuseBuilding
{
    public interface ICalculatedMetrics
    {
        int GetBasementLevelNumber(Building building);
        int GetBlockLevelNumber(Building building);
        int GetMaxCountLevels(Building building);
        double GetSiteArea(Building building, Polygon constructionSite);
        double GetBuildingHeight(Building building);

        double GetGEA(Building building);
        double GetGIA(Building building);
        double GetNIA(Building building);
    }
}
