/*
 * Segment given by Start and End points; DeepCopy clones each point through its own DeepCopy and
 * leaves a missing endpoint null.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class SegmentDef : IDeepCopy<SegmentDef>
    {
        public Point3DDB Start { get; set; }

        public Point3DDB End { get; set; }

        public SegmentDef DeepCopy()
        {
            return new SegmentDef()
            {
                Start = Start?.DeepCopy(),
                End = End?.DeepCopy()
            };
        }
    }
}
