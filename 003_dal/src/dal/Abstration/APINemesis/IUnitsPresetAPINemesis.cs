/*
 * Declares asynchronous storage for units presets: index setup, listing, fetching by ids or
 * company, update, migrate and delete.
 */
using Platform.Nemesis.DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Platform.Nemesis.DAL.Abstraction
{
    public interface IUnitsPresetAPINemesis
    {
        Task InitIndexes();
        Task<IEnumerable<UnitsPresetDB>> GetAllItems();
        Task<IEnumerable<UnitsPresetDB>> GetItemsByIds(List<string> ids);
        /// <summary>
        /// Narrows the company's presets by master version id, raw flag, a version number and
        /// archived state.
        /// </summary>
        Task<IEnumerable<UnitsPresetDB>> GetByCompanyId(long companyId, string masterVersionId, bool isRaw, int version, bool archived);
        /// <summary>
        /// Same as above but across every version of the master version id.
        /// </summary>
        Task<IEnumerable<UnitsPresetDB>> GetByAllVersion(long companyId, string masterVersionId, bool archived);
        Task<bool> Update(UnitsPresetDB item);
        Task<bool> Migrate(UnitsPresetDB item);
        Task<bool> Delete(string id);
    }
}
