/*
 * A MongoDB-mapped basement with a height and a starting Z; both are doubles, so DeepCopy copies
 * them by value.
 */
using Models;
using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class Basement:
        IDeepCopy<Basement>
    {
        public double Height { get; set; }

        public double StartZ { get; set; }

        public Basement DeepCopy()
          => new Basement
          {
              Height = this.Height,
              StartZ = this.StartZ
          };
    }
}
