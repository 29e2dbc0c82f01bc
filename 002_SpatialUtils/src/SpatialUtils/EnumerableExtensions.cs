/*
 * Min and max helpers that give back a caller-supplied default when the sequence is empty, instead
 * of calling Enumerable.Min or Max on it.
 */
using System.Collections.Generic;
using System.Linq;

namespace SpatialUtils
{
    public static class EnumerableExtensions
    {
        public static X MinOrDefault<T, X>(this IEnumerable<T> that, System.Func<T, X> minXp, X defaultValue)
        {
            // Any and then Min or Max each enumerate the source, so a lazy sequence with items is
            // evaluated twice.
            if (that.Any())
                return that.Min(minXp);
            return defaultValue;
        }

        public static X MaxOrDefault<T, X>(this IEnumerable<T> that, System.Func<T, X> minXp, X defaultValue)
        {
            if (that.Any())
                return that.Max(minXp);
            return defaultValue;
        }
    }
}
