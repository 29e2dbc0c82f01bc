/*
 * A polygon outline with holes that exposes its rings through IContour and can deep-copy them.
 */
using System.Collections.Generic;
using System.Linq;

using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class GeometryShape : IContour, IDeepCopy<GeometryShape>
    {
        public List<List<Point2DDB>> Holes { get; set; }
        public List<Point2DDB> Shape { get; set; }
        /// <summary>
        /// Returns the stored list itself, not a copy, so changes made through it alter this shape.
        /// </summary>
        public List<Point2DDB> ExternalLoop()
        {
            return this.Shape;
        }
        public List<List<Point2DDB>> InternalLoops()
        {
            return this.Holes;
        }

        public GeometryShape DeepCopy()
        {
            // Null Shape or Holes stay null.
            return new GeometryShape()
            {
                Shape = this.Shape?.Select(l => l.DeepCopy())?.ToList(),
                Holes = this.Holes?.Select(l => l.Select(h => h.DeepCopy())?.ToList())?.ToList()
            };
        }
    }
}
