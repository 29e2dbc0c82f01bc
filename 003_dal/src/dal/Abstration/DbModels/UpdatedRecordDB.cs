using System;
using Platform.Nemesis.DAL.Abstration.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MongoDB.Bson.Serialization.Attributes;
using Platform.Nemesis.DAL.Models;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// Generic state
    /// </summary>
    [BsonIgnoreExtraElements]
    public class UpdatedRecordDB: EntityBD, IDeepCopy<UpdatedRecordDB>, IUpdating
    {
        /// <summary>
        /// Updating time
        /// </summary>
        [BsonRequired]
        public DateTime UpdatingTime { get; set; }

        /// <summary>
        /// User id
        /// </summary>
        [BsonRequired]
        public string UserId { get; set; }

        /// <summary>
        /// Project id
        /// </summary>
        [BsonRequired]
        public string ProjectId { get; set; }

        /// <summary>
        /// Option id
        /// </summary>
        public string OptionId { get; set; }

        /// <summary>
        /// Operation type
        /// </summary>
        [BsonRequired]
        public OperationDB Operation { get; set; }

        public UpdatedRecordDB DeepCopy()
        {
            return new UpdatedRecordDB
            {
                ID = this.ID,
                UpdatingTime = this.UpdatingTime,
                UserId = this.UserId,
                ProjectId = this.ProjectId,
                OptionId = this.OptionId,
                Operation = this.Operation,
            };
        }
    }

    /// <summary>
    /// Generic state
    /// </summary>
    public sealed class UpdatedRecordVM: EntityVM
    {
        /// <summary>
        /// User id
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Project id
        /// </summary>
        public string ProjectId { get; set; }

        /// <summary>
        /// Company id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// Option id
        /// </summary>
        public string OptionId { get; set; }

        /// <summary>
        /// Operation type
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public OperationDB Operation { get; set; }

        public long UpdatingTime { get; set; }
    }
}
