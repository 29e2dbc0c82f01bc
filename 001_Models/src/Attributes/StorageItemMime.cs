/*
 * Exposes two shared read-only string tags for kinds of storage item.
 */
namespace Models.StorageItem
{
    public static class StorageItemMime
    {
        public static readonly string Any = "any";
        public static readonly string Obj_3D = "obj_3d";
    }
}
