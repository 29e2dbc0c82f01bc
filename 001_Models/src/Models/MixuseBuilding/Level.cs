using System;
using System.Globalization;

namespace Models.MixuseBuilding
{
    public sealed class Level
    {
        public int Id { get; set; }
        public string Identity { get; set; }
        public double Elevation { get; set; }

        /// <summary>
        /// Temporary level name made from its elevation (rounded to mm, culture-free).
        /// </summary>
        public static string GetLevelName(double elevation)
        {
            // Math.Round uses banker's rounding at exactly half, and invariant culture keeps the
            // dot separator, so 3.14159 gives "Level 3.142".
            return "Level " + Math.Round(elevation, 3).ToString(CultureInfo.InvariantCulture);
        }
    }
}
