/*
 * Groups three report tables for general metrics, unit mix and costs, each created empty so
 * callers can fill them without null checks; General and UnitMix share one row type.
 */
using System.Collections.Generic;
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.StructuralData
{
    public sealed class NorratecStructuralReports
    {
        public Table<List<BuildingMetricsForReportGeneral.RowOfBuildingMetricGeneral>> General { get; set; } = new Table<List<BuildingMetricsForReportGeneral.RowOfBuildingMetricGeneral>>();

        public Table<List<BuildingMetricsForReportGeneral.RowOfBuildingMetricGeneral>> UnitMix { get; set; } = new Table<List<BuildingMetricsForReportGeneral.RowOfBuildingMetricGeneral>>();

        public Table<List<CostsForReportGeneral.RowOfCostGeneral>> Costs { get; set; } = new Table<List<CostsForReportGeneral.RowOfCostGeneral>>();
    }
}
