/*
 * Describes insolation results as nested data. InsolationInfo holds a list of PackDiagrams, and
 * each one pairs a sun path diagram with best and worst RoundDiagram results, rise and set times
 * and a season value. Building outlines are ContourWithValue items: each is a point list with a
 * height, plus Edge entries that hold int Start and End values and a double Value.
 */
using Models.Scenarios.ArchitecturalData;
using System.Collections.Generic;

namespace Models.Scenarios.Insolation
{
    public sealed class
        InsolationInfo
    {
        public List<PackDiagrams> Diagrams { get; set; }
    }

    public sealed class
        PackDiagrams
    {
        public SunPathDiagram SunPathDiagram { get; set; }

        public RoundDiagram BestSolution { get; set; }

        public RoundDiagram WorstSolution { get; set; }

        public SolsticTime SolsticTime { get; set; }

        public Seson SesonType { get; set; }
    }

    public sealed class
        SunPathDiagram
    {
        public double Latitude { get; set; }

        public List<Aggregate.Point> SummarPath { get; set; }

        public List<Aggregate.Point> WinterPath { get; set; }

        public List<ContourWithValue> Building { get; set; }
    }

    public sealed class
        RoundDiagram
    {
        /// <summary>
        /// This is a stored value that sits beside InsolationByAngle; nothing here computes it from
        /// that list.
        /// </summary>
        public double AverageInsolation { get; set; }

        public List<ContourWithValue> Building { get; set; }

        public List<double> InsolationByAngle { get; set; }
    }

    public sealed class
        ContourWithValue
    {
        public List<Aggregate.Point> Points { get; set; }

        public List<Edge> Edges { get; set; }

        public double Height { get; set; }
    }

    public sealed class Edge //It was before in wall module
    {
        public int Start { get; set; }
        public int End { get; set; }
        public double Value { get; set; } //is used here in Insolation module
    }

    public sealed class
        SolsticTime
    {
        public double RiseTime { get; set; }

        public double SetTime { get; set; }
    }
}
