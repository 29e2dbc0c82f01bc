/*
 * Declares a 3D point that also carries an integer vertex id, with a deep copy.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// Stored fields with no matching property are skipped on deserialization instead of failing.
    /// </summary>
    [BsonIgnoreExtraElements]
    public sealed class Vertex3DDB : Point3DDB, IDeepCopy<Vertex3DDB>
    {
        public int VertexId { get; set; }

        /// <summary>
        /// The copy carries the vertex id and the X, Y and Z coordinates into a new instance.
        /// </summary>
        public Vertex3DDB DeepCopy()
        {
            return new Vertex3DDB { VertexId = VertexId, X = X, Y = Y, Z = Z };
        }
    }
}
