/*
 * Two asynchronous service contracts for building layouts, each keyed by a preset id.
 * IQuabeDexInscriberService turns a request or a list of volumes into layouts. IQuabeDexService
 * adds a user id and recalculates a request from a district and its projects.
 * CreateMassingBuilding takes the same layout list type that the inscriber methods return.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Models.QuabeDex
{
    public interface IQuabeDexInscriberService
    {
        Task<QuabeDexRequest> FitBuildings(string presetId, QuabeDexRequest request);
        /// <summary>
        /// Returns a named tuple, so callers can read result.layout and result.cityRequest or
        /// deconstruct it into two variables.
        /// </summary>
        Task<(List<MasterPlan.BuildingLayoutWithHeight> layout, QuabeDexRequest cityRequest)> CreateBuildings(string presetId, CreateBuildingsRequest createBuildingsRequest);
        Task<List<MasterPlan.BuildingLayoutWithHeight>> ModularConceptInscriber(string presetId, List<Volume> request);
    }

    public interface IQuabeDexService
    {
        Task<QuabeDexRequest> CreateBuilding(string presetId, string userId, CreateBuildingsRequest createBuildingsRequest);
        Task CreateMassingBuilding(string presetId, double floorHeight, string userId, List<MasterPlan.BuildingLayoutWithHeight> buildings, CreateBuildingsRequest createBuildingsRequest);
        Task<QuabeDexRequest> CalculateUpdatedRequest(string districtId, List<string> projects, string userId);
    }
}
