/*
 * IStorageItemAccess reads and writes item content as a stream, text or typed object. IStorageItem
 * adds identity, removal, size, MIME type, a lock flag and timestamps. Identities are compared
 * through IEquatable.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Models.StorageItem
{
    public interface IStorageItem : IStorageItemAccess
    {
        IStorageItemIdentity Identity { get; }

        Task<bool> RemoveItem();

        long SizeBytes { get; }
        string ItemMime { get; }
        bool Locked { get; }

        DateTime CreateTime { get; }
        DateTime LastUpdate { get; }
        DateTime LastRead { get; }
    }

    public interface IStorageItemAccess
    {
        Task<bool> UpdateItem(Stream newItemStream);
        Task<bool> UpdateItem(string text);
        Task<bool> UpdateItem<T>(T data);

        Task<Stream> ItemStream();
        Task<string> AsText();
        Task<T> AsObject<T>();

        /// <summary>
        /// The only synchronous member of the access contract.
        /// </summary>
        void ReleaseItem();
    }

    public interface IStorageItemIdentity : IEquatable<IStorageItemIdentity>
    {
        string Container { get; }
        string ItemId { get; }
    }
}
