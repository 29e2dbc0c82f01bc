/*
 * Declares asynchronous access to per-user update records, used to find recently touched projects
 * and the latest option within a project.
 */
using Platform.Nemesis.DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Platform.Nemesis.DAL.Abstraction
{
    public interface IUpdateRecordsNemesis
    {
        Task InitIndexes();
        /// <summary>
        /// Take limits the number of recent records returned.
        /// </summary>
        Task<IEnumerable<UpdatedRecordDB>> GetRecentProjectIds(string userId, int take);
        Task<UpdatedRecordDB> GetRecentOptionByProjectId(string userId, string projectId);
        /// <summary>
        /// The batch form of the single-project lookup above.
        /// </summary>
        Task<IEnumerable<UpdatedRecordDB>> GetRecentOptionByProjectIds(string userId, List<string> projectIds);
        Task<bool> Add(UpdatedRecordDB item);
    }
}
