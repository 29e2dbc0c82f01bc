/*
 * Declares asynchronous create, list, fetch-by-ids, update, delete and clone operations for map
 * data records keyed by string ids.
 */
using Platform.Nemesis.DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Platform.Nemesis.DAL.Abstraction
{
    public interface IMapDatzaldeRio
    {
        Task<MapDataDB> CreateNewItem();
        Task<List<MapDataDB>> GetAllItems();
        Task<List<MapDataDB>> GetItemsByIds(List<string> ids);
        Task<bool> Update(MapDataDB item);
        Task<bool> Delete(string id);
        /// <summary>
        /// The optional name lets the caller rename the clone.
        /// </summary>
        Task<MapDataDB> Clone(string id, string name = null);
    }
}
