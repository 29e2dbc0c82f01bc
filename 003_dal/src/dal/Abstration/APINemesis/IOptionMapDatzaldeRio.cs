/*
 * Declares asynchronous create, list, fetch-by-ids, update, delete and clone operations for option
 * map data records keyed by string ids.
 */
using Platform.Nemesis.DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Platform.Nemesis.DAL.Abstraction
{
    public interface IOptionMapDatzaldeRio
    {
        Task<OptionMapDataDB> CreateNewItem();
        Task<List<OptionMapDataDB>> GetAllItems();
        Task<List<OptionMapDataDB>> GetItemsByIds(List<string> ids);
        Task<bool> Update(OptionMapDataDB item);
        Task<bool> Delete(string id);
        /// <summary>
        /// The optional name lets the caller rename the clone.
        /// </summary>
        Task<OptionMapDataDB> Clone(string id, string name = null);
    }
}
