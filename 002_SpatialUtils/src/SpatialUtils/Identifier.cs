/*
 * Builds an 11-character identifier from the 62 characters A–Z, a–z and 0–9 by ordering them on
 * fresh random GUID keys and keeping the first 11.
 */
using System;
using System.Linq;
using System.Text;

namespace SpatialUtils {
    public static class Identifier {
        public static string GetUniqueId() {
            var builder = new StringBuilder();
            
            // Picking from one shuffled set without replacement means no character repeats within
            // an identifier.
            Enumerable.Range(65, 26).Select(e => ((char) e).ToString())
                      .Concat(Enumerable.Range(97, 26).Select(e => ((char) e).ToString()))
                      .Concat(Enumerable.Range(0, 10).Select(e => e.ToString()))
                      .OrderBy(e => Guid.NewGuid())
                      .Take(11)
                      .ToList().ForEach(e => builder.Append(e));

            return builder.ToString();
        }
    }
}
