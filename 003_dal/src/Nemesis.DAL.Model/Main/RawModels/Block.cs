/*
 * A MongoDB-mapped block holding floors and an optional basement. DeepCopy copies its transform,
 * its user data, each floor and the basement.
 */
using Models;
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// Корпус.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class Block : BaseNamedObject, IDeepCopy<Block>
    {
        /// <summary>
        /// Not initialised, so it may be null; DeepCopy keeps a null list null rather than making
        /// it empty.
        /// </summary>
        public List<Floor> Floors { get; set; }
        public Basement Basement { get; set; }

        public Block DeepCopy()
            => new Block
            {
                Uuid = this.Uuid,
                Name = this.Name,
                Position = this.Position?.DeepCopy(),
                Rotation = this.Rotation?.DeepCopy(),
                UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
                Floors = this.Floors?.Select(l => l.DeepCopy()).ToList(),
                Basement = this.Basement?.DeepCopy()
            };
    }
}
