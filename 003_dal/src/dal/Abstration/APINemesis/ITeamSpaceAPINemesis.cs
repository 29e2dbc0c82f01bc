/*
 * Declares asynchronous team space storage keyed by company id, with create, read, update, migrate
 * and delete operations.
 */
using Platform.Nemesis.DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Platform.Nemesis.DAL.Abstraction
{
    public interface ITeamSpaceAPINemesis
    {
        Task<List<TeamSpaceDataDB>> GetAllItems();
        Task<TeamSpaceDataDB> GetById(long companyId);
        /// <summary>
        /// Creation takes a view model and returns the stored DB record.
        /// </summary>
        Task<TeamSpaceDataDB> Create(TeamSpaceDataVM teamSpaceData);
        Task<bool> Update(TeamSpaceDataDB item);
        Task<bool> Migrate(TeamSpaceDataDB item);
        Task<bool> Delete(long companyId);
    }
}
