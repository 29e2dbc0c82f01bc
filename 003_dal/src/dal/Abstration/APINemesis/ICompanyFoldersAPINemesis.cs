/*
 * Declares the asynchronous folder operations for a company: index setup, lookups by id, company
 * or parent, creation under a parent, update and delete.
 */
using Platform.Nemesis.DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Platform.Nemesis.DAL.Abstraction
{
    public interface ICompanyFoldersAPINemesis
    {
        Task InitIndexes();
        Task<FolderDB> GetFolderById(string id);
        Task<IEnumerable<FolderDB>> GetFoldersByCompanyId(long companyId);
        Task<IEnumerable<FolderDB>> GetFoldersByParentId(string parentId);
        Task<FolderDB> CreateFolder(long companyId, string parentId, string name);
        Task<bool> Update(FolderDB item);
        /// <summary>
        /// Delete takes the acting user's id as well as the folder id.
        /// </summary>
        Task<bool> Delete(string id, string userId);
    }
}
