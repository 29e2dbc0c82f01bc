/*
 * Asynchronous source of CurtainWallDesignData, fetched either by a named design or as the default
 * design.
 */
using Models.Architecture.CurtainWalls;
using System.Threading.Tasks;

namespace Models.Architecture.Abstractions
{
    public interface ICWDesignDataProvider
    {
        Task<CurtainWallDesignData> GetCurtainWallDesignData(
            string cWDesignDataName);

        Task<CurtainWallDesignData> GetDefaultCurtainWallDesignData();
    }
}
