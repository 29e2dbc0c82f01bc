/*
 * Declares asynchronous read, update and delete of per-user space data keyed by user id.
 */
using Platform.Nemesis.DAL.Models;
using System.Threading.Tasks;

namespace Platform.Nemesis.DAL.Abstraction
{
    public interface IUserSpaceDatzaldeRio
    {
        Task<UserSpaceDataDB> GetItemById(string userId);
        Task<bool> Update(UserSpaceDataDB item);
        Task<bool> Delete(string userId);
    }
}
