/*
 * Declares asynchronous storage operations for options, which belong to projects: creation,
 * cloning, lookups, update, delete and migration.
 */
using Platform.Nemesis.DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Platform.Nemesis.DAL.Abstraction
{
    public interface IOptionAPINemesis
    {
        Task InitIndexes();
        Task<OptionDB> CreateNewItem(string userId, string projectId, string name = null);
        /// <summary>
        /// Clone can move the copy to another project and give it a new name.
        /// </summary>
        Task<OptionDB> Clone(string userId, string id, string newName, string newProjectId);
        Task<List<OptionDB>> GetItemsByProjectID(string id);
        Task<List<OptionDB>> GetAllItems();
        /// <summary>
        /// The generic overload returns all items typed as the caller's chosen T.
        /// </summary>
        Task<List<T>> GetAllItems<T>();
        Task<List<OptionDB>> GetItemsByIds(List<string> ids);
        Task<bool> Update(OptionDB item);
        /// <summary>
        /// Delete needs the owning project id and the acting user id along with the option id.
        /// </summary>
        Task<bool> Delete(string id, string projectId, string userId);
        // Migrations
        Task<bool> Migrate(OptionDB option);
    }
}
