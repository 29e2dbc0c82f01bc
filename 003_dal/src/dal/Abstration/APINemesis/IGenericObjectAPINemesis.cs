/*
 * Declares asynchronous storage operations for generic objects: index setup, listing all, fetching
 * by Guid ids or company, update and delete.
 */
using Platform.Nemesis.DAL.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Platform.Nemesis.DAL.Abstraction
{
    public interface IGenericObjectAPINemesis
    {
        Task InitIndexes();
        Task<IEnumerable<GenericObjectDB>> GetAllItems();
        Task<IEnumerable<GenericObjectDB>> GetItemsByIds(List<Guid> ids);
        Task<IEnumerable<GenericObjectDB>> GetByCompanyId(long companyId);
        Task<bool> Update(GenericObjectDB item);
        /// <summary>
        /// Generic objects are keyed by Guid, unlike the string ids used elsewhere.
        /// </summary>
        Task<bool> Delete(Guid id);
    }
}
