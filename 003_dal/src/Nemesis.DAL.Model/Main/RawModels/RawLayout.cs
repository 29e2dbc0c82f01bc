/*
 * Layout records stored in MongoDB. RawLayout groups unit positions, regions and contours.
 * RawLayoutContour is a polygon made of an outer ring and holes; it exposes them through IContour
 * and can flatten them into nested lists of doubles.
 */
using Models;
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using System.Linq;
using Platform.Nemesis.DAL.Models;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class RawLayout :
        SimpleNamedObject, IDeepCopy<RawLayout>
    {
        public List<PositionObject> Units { get; set; }
        public List<StallblockVM> Regions { get; set; }
        public List<RawLayoutContour> Contours { get; set; }

        public RawLayout DeepCopy()
        => new RawLayout
        {
            Uuid = this.Uuid,
            Name = this.Name,
            UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
            Units = this.Units?.Select(l => l.DeepCopy()).ToList(),
            Regions = this.Regions?.Select(l => l.DeepCopy()).ToList(),
            Contours = this.Contours?.Select(l => l.DeepCopy()).ToList()
        };
    }

    [BsonIgnoreExtraElements]
    public sealed class RawLayoutContour: IContour, IDeepCopy<RawLayoutContour>
    {
        /// <summary>
        /// Starts empty rather than null, but a stored null still stays null through DeepCopy.
        /// </summary>
        public List<Point2DDB> Contour { get; set; } = new List<Point2DDB>();

        public List<List<Point2DDB>> Holes { get; set; } = new List<List<Point2DDB>>();

        public List<Point2DDB> ExternalLoop() => this.Contour;
        public List<List<Point2DDB>> InternalLoops() => this.Holes;

        public RawLayoutContour DeepCopy()
        => new RawLayoutContour
        {
            Contour = this.Contour?.Select(l=>l.DeepCopy()).ToList(),
            Holes = this.Holes?.Select(l => l.Select(h=>h.DeepCopy()).ToList()).ToList()
        };

        public List<List<List<double>>> ConvertToList()
        {
            // The outer ring is always the first entry. When Holes is null, the ?? yields 0, which
            // only changes the starting capacity. Example: a 4-point contour with one 3-point hole
            // gives [[4 pairs of x, y], [3 pairs of x, y]].
            List<List<List<double>>> res = new List<List<List<double>>>(1 + this.Holes?.Count ?? 0)
            {
                this.Contour.Select(p => new List<double> { p.X, p.Y }).ToList()
            };

            // Each hole follows in its stored order; a null Holes adds nothing.
            res.AddRange(this.Holes?.Select(h => h.Select(p => new List<double> { p.X, p.Y }).ToList()) ?? Enumerable.Empty<List<List<double>>>());

            return res;
        }
    }
}
