/*
 * Groups the CLT report tables. Walls and panels use surface rows that carry area and thickness.
 * Columns, beams and braces use linear rows, and General holds building-metric rows. Each schedule
 * table wraps a list of DalnoVelStructuralSchedule, so one table can hold several element
 * categories. Every Table property starts as an instance from its parameterless constructor, so it
 * is not null unless reassigned.
 */
using Models.Scenarios.ArchitecturalData;
using System.Collections.Generic;
using Point = Models.Aggregate.Point;

namespace Models.Scenarios.StructuralData
{
    /// <summary>
    /// Model is for DalnoVel structures with use of CLT
    /// </summary>
    public sealed class DalnoVelStructuralReports
    {
        public Table<List<DalnoVelStructuralSchedule<DalnoVelSurfaceStructuralScheduleRow>>> WallsSchedules { get; set; } = new Table<List<DalnoVelStructuralSchedule<DalnoVelSurfaceStructuralScheduleRow>>>(); //dodger blue (rgb(30,144,255) #1E90FF)
        public Table<List<DalnoVelStructuralSchedule<DalnoVelSurfaceStructuralScheduleRow>>> PanelsSchedules { get; set; } = new Table<List<DalnoVelStructuralSchedule<DalnoVelSurfaceStructuralScheduleRow>>>(); //rgb(255,128,64)
        public Table<List<DalnoVelStructuralSchedule<DalnoVelLinearStructuralScheduleRow>>> ColumnsSchedules { get; set; } = new Table<List<DalnoVelStructuralSchedule<DalnoVelLinearStructuralScheduleRow>>>(); //dodger blue
        public Table<List<DalnoVelStructuralSchedule<DalnoVelLinearStructuralScheduleRow>>> BeamsSchedules { get; set; } = new Table<List<DalnoVelStructuralSchedule<DalnoVelLinearStructuralScheduleRow>>>(); //forest green
        public Table<List<DalnoVelStructuralSchedule<DalnoVelLinearStructuralScheduleRow>>> BracesSchedules { get; set; } = new Table<List<DalnoVelStructuralSchedule<DalnoVelLinearStructuralScheduleRow>>>(); //rgb(255,128,64)
        public Table<List<BuildingMetricsForReportGeneral.RowOfBuildingMetricGeneral>> General { get; set; } = new Table<List<BuildingMetricsForReportGeneral.RowOfBuildingMetricGeneral>>();
    }

    /// <summary>
    /// Pairs one ElementType category with its rows. T must be a reference type, and in this file
    /// it is one of the two DalnoVel row classes.
    /// </summary>
    public sealed class DalnoVelStructuralSchedule<T> where T : class
    {
        public ElementType Category { get; set; }
        public List<T> Rows { get; set; }
    }
}
