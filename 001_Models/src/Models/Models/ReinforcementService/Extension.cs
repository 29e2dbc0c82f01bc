/*
 * Extension methods that measure a column from its geometry and turn mark objects into label text.
 * Length is the distance between the first two analytical-model points, so the model needs at
 * least two. Height and Width take the first profile contour line that is not parallel, or is
 * parallel, to the column's Y direction; only the X and Y parts of that direction are used, and
 * the tolerance is 1E-10. The mark formatters join fields with fixed prefixes and separators.
 */
using System;
using System.Linq;
using MathNet.Spatial.Euclidean;

namespace Models.ReinforcementService
{
    public static class Extension
    {
        public static double Length(this ColumnGeometry columnGeometry)
        {
            return columnGeometry.AnalyticalModel[0].DistanceTo(columnGeometry.AnalyticalModel[1]);
        }

        public static double Height(this ColumnGeometry columnGeometry)
        {
            return columnGeometry.ProfilePolygon.Contour.Lines.FirstOrDefault(l =>
                    !l.Direction.IsParallelTo(new Vector2D(columnGeometry.YDirection.X, columnGeometry.YDirection.Y),
                        tolerance: 1E-10))
                .Length;
        }

        public static double Width(this ColumnGeometry columnGeometry)
        {
            // Example: for a profile whose sides along Y are 600 long and whose other sides are
            // 400, Width returns 600 and Height returns 400.
            return columnGeometry.ProfilePolygon.Contour.Lines.FirstOrDefault(l =>
                    l.Direction.IsParallelTo(new Vector2D(columnGeometry.YDirection.X, columnGeometry.YDirection.Y),
                        tolerance: 1E-10))
                .Length;
        }

        public static string Parse(this ColumnMark mark)
        {
            return $"C{mark.CrossSectionType}.{mark.LenghtSerialNumber} - " +
                   $"{mark.ReinforcementSerialNumber}.{mark.TypeVerticalRebars}";
        }

        /// <summary>
        /// Example: Type "Fm", Section 2, Level 3, SerialNumber 5 gives "Fm2 - 3.5".
        /// </summary>
        public static string SlabParse(this SlabMark mark)
        {
            return $"{mark.Type}{mark.Section} - {mark.Level}.{mark.SerialNumber}";
        }

        /// <summary>
        /// The foundation form drops level and serial, so Type "FSm" and Section 1 give "FSm1".
        /// </summary>
        public static string FoundationParse(this SlabMark mark)
        {
            return $"{mark.Type}{mark.Section}";
        }

        /// <summary>
        /// Type "PCm", Section 1 and SerialNumber 4 give "PCm1.4".
        /// </summary>
        public static string PileCapParse(this SlabMark mark)
        {
            return $"{mark.Type}{mark.Section}.{mark.SerialNumber}";
        }

        public static string Parse(this StairFlightMark mark)
        {
            return $"Sf{mark.Section}.{mark.SerialNumber} - " +
                   $"{mark.Reinforcement}{mark.Type}";
        }

        public static string Parse(this WallMark mark)
        {
            return $"W{mark.CrossSectionType}.{mark.HeightSerialNumber} - " +
                   $"{mark.ReinforcementSerialNumber}.{mark.TypeVerticalRebars}";
        }
    }
}
