/*
 * Looks up the code-ID list recorded for a module metric in a ModularTypeMetricsMap. The
 * BuildingMetric overload translates pod-number metrics 1 to 6 into the matching
 * ModularMetricType. It then delegates to the ModularMetricType overload, which scans
 * ModularTypeMetrics for the first entry of that type.
 */
using System;
using System.Collections.Generic;

using Models.FramePlan;
using Models.Scenarios.Cost;

namespace Models.Building.Modular
{
    /// <summary>
    /// Modular type metrics map extensions.
    /// </summary>
    public static class ModularTypeMetricsMapExtensions
    {
        /// <summary>
        /// Gets raw pod code.
        /// </summary>
        /// <returns>List of code TypeID.</returns>
        /// <param name="map">Pod metrics map.</param>
        /// <param name="curMetric">Cur metric.</param>
        public static List<int> GetPodRawCode(this ModularTypeMetricsMap map, ModularMetricType curMetric)
        {
            if (map == null)
            {
                throw new ArgumentNullException(nameof(map));
            }

            if (map.ModularTypeMetrics == null)
            {
                throw new ArgumentNullException(nameof(map.ModularTypeMetrics));
            }

            // A linear scan in which the first entry with the requested Type wins. Its CodeIds
            // list itself is returned, so changes made by the caller show up in the map.
            foreach (var metr in map.ModularTypeMetrics)
            {
                if (metr.Type == curMetric)
                {
                    return metr.CodeIds;
                }
            }
            // Null means that no entry in ModularTypeMetrics has the requested type.
            return null;
        }

        /// <summary>
        /// Gets the pod raw code.
        /// </summary>
        /// <returns>List of code TypeID.</returns>
        /// <param name="map">Pod metric map.</param>
        /// <param name="curMetric">Cur metric.</param>
        public static List<int> GetPodRawCode(this ModularTypeMetricsMap map, BuildingMetric curMetric)
        {
            if (map == null)
            {
                throw new ArgumentNullException(nameof(map));
            }

            if (map.ModularTypeMetrics == null)
            {
                throw new ArgumentNullException(nameof(map.ModularTypeMetrics));
            }

            // PodNumbersTypeN maps to TypeNModulesNumber for N from 1 to 6. The delegated call
            // repeats the null checks above, and any other building metric returns null without
            // searching.
            switch (curMetric)
            {
                case BuildingMetric.PodNumbersType1:
                    return GetPodRawCode(map, ModularMetricType.Type1ModulesNumber);
                case BuildingMetric.PodNumbersType2:
                    return GetPodRawCode(map, ModularMetricType.Type2ModulesNumber);
                case BuildingMetric.PodNumbersType3:
                    return GetPodRawCode(map, ModularMetricType.Type3ModulesNumber);
                case BuildingMetric.PodNumbersType4:
                    return GetPodRawCode(map, ModularMetricType.Type4ModulesNumber);
                case BuildingMetric.PodNumbersType5:
                    return GetPodRawCode(map, ModularMetricType.Type5ModulesNumber);
                case BuildingMetric.PodNumbersType6:
                    return GetPodRawCode(map, ModularMetricType.Type6ModulesNumber);
                default:
                    return null;
            }
            
        }
    }
}
