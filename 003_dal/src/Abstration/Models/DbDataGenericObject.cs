/*
 * Defines the stored and view forms of a generic object whose content is a JSON string in Data,
 * marked by a Type string; the stored form adds a company id, a deep copy and a check for the
 * "objfile" type.
 */
using MongoDB.Bson.Serialization.Attributes;
using Platform.Nemesis.DAL.Abstration.Models;
using System;
using System.Linq;


namespace Platform.Nemesis.DAL.Models
{
    public static class GenericObjectExtention
    {
        /// <summary>
        /// The private setter keeps this at its initial value outside the class.
        /// </summary>
        public static string ObjType { get; private set; } = "objfile";
    }

    [BsonIgnoreExtraElements]
    public sealed class GenericObjectDB : UserDataObject, IDeepCopy<GenericObjectDB>, ICreationAndUpdating
    {
        /// <summary>
        /// Compares case-insensitively with the invariant culture, so "OBJFILE" matches; a null
        /// Type yields false.
        /// </summary>
        public bool IsObjType()
        {
            return GenericObjectExtention.ObjType.Equals(this.Type, StringComparison.InvariantCultureIgnoreCase);
        }

        public Guid Uuid { get; set; }
        public string Name { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Specific Data represented with JSON
        /// There is specific C# type of this JSON
        /// </summary>
        public string Data { get; set; }

        public DateTime CreationTime { get; set; }
        public DateTime UpdatingTime { get; set; }
        public string LastEditUserId { get; set; }
        public long CompanyId { get; set; }

        public GenericObjectDB DeepCopy()
        {
            // UserData is rebuilt as a new dictionary, but its values are carried over as they
            // are, not cloned.
            return new GenericObjectDB()
            {
                Uuid = this.Uuid,
                Name = this.Name,
                Type = this.Type,
                Data = this.Data,
                UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
                CreationTime = this.CreationTime,
                UpdatingTime = this.UpdatingTime,
                LastEditUserId = this.LastEditUserId,
                CompanyId = this.CompanyId
            };
        }
    }

    /// <summary>
    /// Unlike GenericObjectDB it has no CompanyId and holds times as long instead of DateTime.
    /// </summary>
    public class GenericObjectVM : UserDataObject
    {
        public Guid Uuid { get; set; }
        public string Name { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Specific Data represented with JSON
        /// There is specific C# type of this JSON
        /// </summary>
        public string Data { get; set; }

        public long CreationTime { get; set; }
        public long UpdatingTime { get; set; }
        public string LastEditUserId { get; set; }
    }
}
