/*
 * Declares asynchronous project storage operations. These are filtered and paged listings by user
 * or company, recent projects, migration records, create, update, delete, clone and tracking of
 * the last edited option.
 */
using Platform.Nemesis.DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Platform.Nemesis.DAL.Abstraction
{
    public interface IProjectAPINemesis
    {
        Task InitIndexes();
        Task InitIndexes2();
        /// <summary>
        /// Filters by favorite flag, status list, search text and folder. Skip and take page the
        /// results, and propName with sortingDirection set the sort order.
        /// </summary>
        Task<IEnumerable<ProjectDB>> GetItemsByUserID(string userId, bool isFavorited, List<ProjectStatusType> projectStatusTypes, string search,
            string folderId, int skip, int take, string propName, DirectionType sortingDirection);
        Task<ProjectDB> CreateNewItem(string userId, long companyId);
        /// <summary>
        /// Because isOwned is a nullable bool, callers can pass null as well as true or false. The
        /// other parameters match the user listing above.
        /// </summary>
        Task<IEnumerable<ProjectDB>> GetItemsByCompanyID(long companyId, string userId, bool? isOwned, bool isFavorited, List<ProjectStatusType> projectStatusTypes, string search,
            string folderId, int skip, int take, string propName, DirectionType sortingDirection);
        /// <summary>
        /// This overload restricts the company listing to one folder. The overload below takes no
        /// folder and has no paging.
        /// </summary>
        Task<IEnumerable<ProjectDB>> GetAllItemsByCompanyID(long companyId, string folderId, List<ProjectStatusType> projectStatusTypes);
        Task<IEnumerable<ProjectDB>> GetAllItemsByCompanyID(long companyId, List<ProjectStatusType> projectStatusTypes);
        /// <summary>
        /// Take limits how many recent projects are returned for this user in the company.
        /// </summary>
        Task<IEnumerable<ProjectDB>> GetRecentProjects(long companyId, string userId, int take);
        // Migrations
        Task<ProjectDB> GetMigrationRecord(int migrationRecord);
        /// <summary>
        /// Migration records are keyed by an int and stored as ProjectDB items.
        /// </summary>
        Task<bool> CreateMigrationRecord(int migrationRecord);
        Task<List<ProjectDB>> GetAllItems();
        Task<List<ProjectDB>> GetItemsByIds(List<string> ids);
        Task<bool> Update(ProjectDB item);
        Task<bool> Migrate(ProjectDB item);
        Task<bool> Delete(string id, string userId);
        Task<ProjectDB> Clone(string id, string userId = null, string name = null);
        /// <summary>
        /// Records which option of the project was edited last.
        /// </summary>
        Task<bool> UpdateLastEditedOption(string id, string optionId);
    }
}
