/*
 * Refers to one stored object by pairing a storage identity with an object id; the setters are
 * private, so outside code sets them only through Reference.
 */
using Models.StorageItem;

namespace Models.Scene
{
    public sealed class Object3DRef
    {
        public IStorageItemIdentity ObjectStorageIdentity { get; private set; }

        public int ObjectId { get; private set; }

        public static Object3DRef Reference(IStorageItemIdentity object3D, int objectId)
        {
            return new Object3DRef
            {
                ObjectStorageIdentity = object3D,
                ObjectId = objectId,
            };
        }
    }
}
