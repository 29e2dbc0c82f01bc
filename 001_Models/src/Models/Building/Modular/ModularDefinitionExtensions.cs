/*
 * Turns a modular definition's outline and openings into closed rings of segments.
 * GetContourSegments joins consecutive Contour points in absolute coordinates. GetOpeningSegments
 * joins each opening's points after shifting them so that Contour[0] becomes the origin. The two
 * methods treat missing data differently: the contour method throws when Contour is null, while
 * the opening method returns null when Contour is null or empty or when Openings is null.
 */
using System;
using System.Collections.Generic;

using Models.Architecture.Common;

namespace Models.Building.Modular
{
    /// <summary>
    /// Modular definition extensions.
    /// </summary>
    public static class ModularDefinitionExtensions
    {
        /// <summary>
        /// Gets the contour segments.
        /// </summary>
        /// <returns>The contour segments.</returns>
        /// <param name="modularDefinition">Modular definition.</param>
        public static List<Segment> GetContourSegments(this ModularDefinition modularDefinition)
        {
            if (modularDefinition == null)
            {
                throw new ArgumentNullException(nameof(modularDefinition));
            }

            if (modularDefinition.Contour == null)
            {
                throw new ArgumentNullException(nameof(modularDefinition.Contour));
            }

            var res = new List<Segment>();

            // Each pass joins point i-1 to point i, which gives Count-1 segments; for points A, B,
            // C this yields A→B and B→C.
            for (var i = 1; i < modularDefinition.Contour.Count; i++)
            {
                res.Add(new Segment { End = modularDefinition.Contour[i], Start = modularDefinition.Contour[i - 1] });
            }

            // The closing segment runs from the last point back to the first, so the result has
            // Count segments in total (C→A in the example). An empty Contour fails here with an
            // out-of-range index, and a single point produces one zero-length segment.
            res.Add(new Segment
                {
                    End = modularDefinition.Contour[0],
                    Start = modularDefinition.Contour[modularDefinition.Contour.Count - 1]
                });
            return res;
        }

        /// <summary>
        /// Gets the opening segments.
        /// </summary>
        /// <returns>The opening segments.</returns>
        /// <param name="modularDefinition">Modular definition.</param>
        public static List<List<Segment>> GetOpeningSegments(this ModularDefinition modularDefinition)
        {
            if (modularDefinition == null)
            {
                throw new ArgumentNullException(nameof(modularDefinition));
            }

            if (modularDefinition.Contour == null || 
                modularDefinition.Contour.Count == 0)
            {
                return null;
            }
            if (modularDefinition.Openings == null)
            {
                return null;
            }
            // Contour[0] is the reference point, and every opening vertex is returned relative to
            // it; with Contour[0] at (10, 5, 0), an opening vertex at (12, 8, 0) becomes (2, 3,
            // 0).
            var center = modularDefinition.Contour[0];
            var res = new List<List<Segment>>();
            foreach (var opening in modularDefinition.Openings)
            {
                var lst = new List<Segment>();
                for (var i = 1; i < opening.Count; i++)
                {
                    lst.Add(new Segment
                        {
                            End = new Position { X = opening[i].X - center.X, Y = opening[i].Y - center.Y, Z = opening[i].Z - center.Z },
                            Start = new Position { X = opening[i - 1].X - center.X, Y = opening[i - 1].Y - center.Y, Z = opening[i - 1].Z - center.Z }
                        });
                }
                // Closes each opening ring from its last vertex back to its first; an empty
                // opening fails here on opening[0].
                lst.Add(new Segment()
                    {
                        End = new Position { X = opening[0].X - center.X, Y = opening[0].Y - center.Y, Z = opening[0].Z - center.Z },
                        Start = new Position { X = opening[opening.Count - 1].X - center.X, Y = opening[opening.Count - 1].Y - center.Y, Z = opening[opening.Count - 1].Z - center.Z }
                    });
                res.Add(lst);
            }
            return res;
        }
    }
}
