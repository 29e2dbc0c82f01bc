/*
 * Small conversions for modulars and polygons. They build a planar coordinate system from a
 * transfer rotation, classify a modular's type as a usage or as a pod or core flag, and measure a
 * polygon's extent along the X or Y axis.
 */
using System;
using System.Linq;

using MathNet.Spatial;
using Models;
using Models.Aggregate;
using Models.Building.Residential;
using Models.FramePlan;
using Models.Scenarios.Cost;
using MathNet.Spatial.Euclidean;

namespace Models.Building.Modular
{
    /// <summary>
    /// Modular extensions.
    /// </summary>
    public static class ModularExtensions
    {
        /// <summary>
        /// Coordinates the systems.
        /// </summary>
        /// <returns>The systems.</returns>
        /// <param name="posCS">Position system</param>
        public static CoordinateSystem CoordinateSystems(TransferRotation posCS)
        {
            // The Z parts of the origin and axes are dropped, so the system always lies in the XY
            // plane; for example, a VectorX of (2, 0, 5) normalises to (1, 0, 0).
            var o =
                new MathNet.Spatial.Euclidean.Point3D(posCS.Origin.X, posCS.Origin.Y, 0);
            var x = new Vector3D(posCS.VectorX.X, posCS.VectorX.Y, 0).Normalize();
            var y = new Vector3D(posCS.VectorY.X, posCS.VectorY.Y, 0).Normalize();
            // Z is derived as X × Y rather than read from the input, which makes the axis set
            // right-handed.
            var z = x.CrossProduct(y);
            return new CoordinateSystem(o, x, y, z);
        }

        /// <summary>
        /// Gets the usage.
        /// </summary>
        /// <returns>The usage.</returns>
        /// <param name="modular">Modular.</param>
        public static UsageType GetUsage(this Modular modular)
        {
            if (modular == null)
            {
                throw new ArgumentNullException(nameof(modular));
            }

            // Core maps to Waiting and FreeSpace maps to Moving; every other type falls back to
            // Living.
            switch (modular.Type)
            {
                case ModularType.Core:
                    return UsageType.Waiting;
                case ModularType.FreeSpace:
                    return UsageType.Moving;
                default:
                    return UsageType.Living;
            }
        }

        /// <summary>
        /// True only for the Cuboid type; a null modular throws ArgumentNullException.
        /// </summary>
        public static bool IsPod(this Modular modular)
        {
            if (modular == null)
            {
                throw new ArgumentNullException(nameof(modular));
            }

            return modular.Type == ModularType.Cuboid;
        }

        /// <summary>
        /// True only for the Core type, which is the same type GetUsage maps to Waiting.
        /// </summary>
        public static bool IsCore(this Modular modular)
        {
            if (modular == null)
            {
                throw new ArgumentNullException(nameof(modular));
            }

            return modular.Type == ModularType.Core;
        }

        public static double GetWidthInX(this Polygon polygon, int digitNum = 4)
        {
            // The width is the largest node X minus the smallest, rounded to digitNum decimals;
            // nodes spanning X from 1.5 to 4.25 give 2.75. If Nodes is empty, Min throws
            // InvalidOperationException.
            double xMin = polygon.Nodes.Min(p => p.X);
            double xMax = polygon.Nodes.Max(p => p.X);
            return Math.Round(xMax - xMin, digitNum);
        }

        /// <summary>
        /// Same calculation as GetWidthInX, applied to the Y coordinate.
        /// </summary>
        public static double GetWidthInY(this Polygon polygon, int digitNum = 4)
        {
            double yMin = polygon.Nodes.Min(p => p.Y);
            double yMax = polygon.Nodes.Max(p => p.Y);
            return Math.Round(yMax - yMin, digitNum);
        }

    }
}
