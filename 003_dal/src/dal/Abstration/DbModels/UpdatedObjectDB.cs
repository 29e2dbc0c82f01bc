using System;
using Platform.Nemesis.DAL.Abstration.Models;
using MongoDB.Bson.Serialization.Attributes;
using Platform.Nemesis.DAL.Models;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// Base class to track updates
    /// </summary>
    [BsonIgnoreExtraElements]
    public class UpdatedObjectDB: EntityBD, IDeepCopy<UpdatedObjectDB>, IUpdating
    {
        /// <summary>
        /// The last record update date
        /// </summary>
        public DateTime UpdatingTime { get; set; }

        /// <summary>
        /// ID of the user who updated the last time
        /// </summary>
        public string LastEditUserId { get; set; }

        /// <summary>
        /// ID is copied too, so the copy refers to the same stored record.
        /// </summary>
        public UpdatedObjectDB DeepCopy()
        {
            return new UpdatedObjectDB
            {
                ID = this.ID,
                UpdatingTime = this.UpdatingTime,
                LastEditUserId = this.LastEditUserId,
            };
        }
    }

    /// <summary>
    /// Base class to track updates
    /// </summary>
    public class UpdatedObjectVM : EntityVM
    {
        /// <summary>
        /// The last record update date
        /// </summary>
        public long UpdatingTime { get; set; }
        
        /// <summary>
        /// ID of the user who updated the last time
        /// </summary>
        public string LastEditUserId { get; set; }

        /// <summary>
        /// Implicit, so assigning a DB object to a view-model variable converts it with no visible
        /// call. The DateTime becomes a long through GetUnixEpoch. A null source throws here.
        /// </summary>
        public static implicit operator UpdatedObjectVM(UpdatedObjectDB objectDB)
        {
            return new UpdatedObjectVM
            {
                ID = objectDB.ID,
                UpdatingTime = objectDB.UpdatingTime.GetUnixEpoch(),
                LastEditUserId = objectDB.LastEditUserId,
            };
        }
    }
}
