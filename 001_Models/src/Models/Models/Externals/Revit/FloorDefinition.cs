/*
 * Holds Revit floor data: contour and roof outlines as lists of 3D points with slab openings, plus
 * units, height and layout references. The elevation is read back from the points: the lowest Z of
 * the roof outlines for a roof floor, or of the contours otherwise. CorrectElevation rewrites
 * every Z, so later elevation reads return the new value. GetPolygons projects the contours to 2D
 * SpatialUtils polygons, with openings as holes. DeepCopy goes down through
 * FloorContourDefinition, OpeningSlabDefinition and Position, so a copy's points can change
 * without touching the source.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MathNet.Spatial.Euclidean;
using Models.Architecture.Common;
using SpatialUtils;

namespace Models.Externals.Revit
{
    public sealed class FloorDefinition : IDeepCopy<FloorDefinition>
    {
        // the same as Extentions.MagicRounding
        private const int ElevationRounding = 3;

        public int Id { get; set; }

        public int BlockId { get; set; }

        public string Name { get; set; }

        public Guid LayoutId { get; set; }

        public GenericObjectRevit LayoutCS { get; set; }

        public List<UnitRef> Units { get; set; } = new List<UnitRef>();

        public bool IsRoof { get; set; }

        public double Height { get; set; }

        public List<FloorContourDefinition> Contours { get; set; }

        public List<FloorContourDefinition> Roofs { get; set; }

        /// <summary>
        /// The lowest Z of the floor's polygons (roofs for a roof floor), rounded.
        /// </summary>
        public float GetFloorElevation()
        {
            // Roof floors read Roofs and all others read Contours. A null list and null polygons
            // are skipped, so missing geometry gives elevation 0 instead of throwing.
            var points = ((IsRoof ? Roofs : Contours) ?? new List<FloorContourDefinition>())
                .Where(o => o.Polygon != null)
                .SelectMany(o => o.Polygon)
                .ToList();
            // For example, points with Z 3.0004 and 3.2 give a minimum of 3.0004, which rounds to
            // 3 at three digits.
            return points.Count == 0 ? 0f : (float)Math.Round(points.Min(o => o.Z), ElevationRounding);
        }

        /// <summary>
        /// Returns the same value as GetFloorElevation.
        /// </summary>
        public float GetElevation()
        {
            return GetFloorElevation();
        }

        /// <summary>
        /// Contours and Roofs are both flattened whatever IsRoof is, and so are the openings.
        /// Afterwards GetFloorElevation returns z rounded to three digits, or 0 if no point exists.
        /// </summary>
        public void CorrectElevation(float z)
        {
            foreach (var contour in (Contours ?? new List<FloorContourDefinition>()).Concat(Roofs ?? new List<FloorContourDefinition>()))
            {
                contour.Polygon?.ForEach(o => o.Z = z);
                contour.Openings?.ForEach(op => op.Polygon?.ForEach(o => o.Z = z));
            }
        }

        /// <summary>
        /// One polygon per contour, its openings as holes; null when the floor has no contours.
        /// </summary>
        public List<SpatialUtils.Polygon> GetPolygons(int rounding)
        {
            // No contours gives null. Contours that all have a null Polygon give an empty list
            // instead.
            if (Contours == null || Contours.Count == 0)
            {
                return null;
            }

            // Contours with a null Polygon are dropped, so the result can be shorter than
            // Contours. Openings with a null Polygon are dropped from the holes.
            return Contours.Where(o => o.Polygon != null).Select(o => new SpatialUtils.Polygon(
                    ToContour(o.Polygon, rounding),
                    (o.Openings ?? new List<OpeningSlabDefinition>()).Where(op => op.Polygon != null).Select(op => ToContour(op.Polygon, rounding)).ToList()))
                .ToList();
        }

        private static Contour ToContour(List<Position> polygon, int rounding)
        {
            // Z is discarded and X and Y are rounded to the given digits. For example, with
            // rounding 2, (1.234, 5.678) becomes (1.23, 5.68).
            return new Contour(polygon.Select(p => new Point2D(Math.Round(p.X, rounding), Math.Round(p.Y, rounding))).ToList());
        }

        public string GetPrefix()
        {
            // Writes Id as uppercase hex in brackets: 255 gives "[FF]", and -1 gives "[FFFFFFFF]".
            return $"[{Id.ToString("X")}]";
        }

        public static string GetFloorHeight(float height)
        {
            // Keeps at most three decimals, drops trailing zeros and always uses a dot: 2.0 gives
            // "2" and 1.23456 gives "1.235".
            return height.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null lists stay null and lists are rebuilt element by element. LayoutCS is assigned as
        /// is, not through a DeepCopy call.
        /// </summary>
        public FloorDefinition DeepCopy()
        {
            return new FloorDefinition
            {
                Id = Id,
                BlockId = BlockId,
                Name = Name,
                LayoutId = LayoutId,
                LayoutCS = LayoutCS,
                Units = Units?.Select(o => o.DeepCopy()).ToList(),
                IsRoof = IsRoof,
                Height = Height,
                Contours = Contours?.Select(o => o.DeepCopy()).ToList(),
                Roofs = Roofs?.Select(o => o.DeepCopy()).ToList()
            };
        }
    }

    /// <summary>
    /// One outline of a floor or roof together with its slab openings.
    /// </summary>
    public sealed class FloorContourDefinition : IDeepCopy<FloorContourDefinition>
    {
        public List<Position> Polygon { get; set; }

        public List<OpeningSlabDefinition> Openings { get; set; }

        public FloorContourDefinition DeepCopy()
        {
            return new FloorContourDefinition
            {
                Polygon = Polygon?.Select(o => o.DeepCopy()).ToList(),
                Openings = Openings?.Select(o => o.DeepCopy()).ToList()
            };
        }
    }

    public sealed class OpeningSlabDefinition : IDeepCopy<OpeningSlabDefinition>
    {
        public List<Position> Polygon { get; set; }

        public OpeningSlabDefinition DeepCopy()
        {
            return new OpeningSlabDefinition
            {
                Polygon = Polygon?.Select(o => o.DeepCopy()).ToList()
            };
        }
    }
}
